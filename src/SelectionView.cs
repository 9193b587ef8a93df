/*
 * Runs a three-character carousel. The child at index i of characters sits at the point with the
 * same index in points, and child 2, drawn last, is the front and selectable one. The left and
 * right buttons reorder siblings and tween each child to its new point over half a second, with
 * input blocked until the move ends. The tween's callback then turns the front child's name into
 * GameManager's chosenCharacter. Clicking the front character plays sparkles and, after one
 * second, replaces this scene with the spa scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SelectionView : MonoBehaviour {
    //locations
    public RectTransform points;
    
    //gameobjects
    public GameObject characters;
    public GameObject buttons;
        
    // Use this for initialization
    void Start () {
        // Default index that holds until the first carousel move reads the front character's name.
        GameManager.instance.chosenCharacter = 2;
        Invoke("SetViewContents", 0.1f);
    }
    
    // Update is called once per frame
    void Update () {
	
	}

    void OnDisable()
    {
        SoundManager.instance.StopSceneSounds();
    }

    void SetViewContents()
    {
        SoundManager.instance.PlayDollMusic();
    }

    void MoveAction(GameObject obj, RectTransform location, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable parameters = new Hashtable();
        parameters.Add("x", location.position.x);
        parameters.Add("y", location.position.y);
        parameters.Add("time", time);
        parameters.Add("easetype", actionType);
        parameters.Add("looptype", loopType);
        parameters.Add("delay", delayTime);
        parameters.Add("oncomplete", onCompleteFunction);
        parameters.Add("oncompletetarget", gameObject);
        parameters.Add("oncompleteparams", parameter);

        iTween.MoveTo(obj, parameters);
    }

    void RotateAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable parameters = new Hashtable();
        parameters.Add("z", amount);
        parameters.Add("time", time);
        parameters.Add("easetype", actionType);
        parameters.Add("looptype", loopType);
        parameters.Add("delay", delayTime);
        parameters.Add("oncomplete", onCompleteFunction);
        parameters.Add("oncompletetarget", gameObject);
        parameters.Add("oncompleteparams", parameter);

        iTween.RotateTo(obj, parameters);
    }

    void ScaleAction(GameObject obj, float amount, float time, iTween.EaseType actionType, iTween.LoopType loopType, float delayTime = 0, string onCompleteFunction = " ", int parameter = 0)
    {
        Hashtable parameters = new Hashtable();
        parameters.Add("scale", new Vector3(amount, amount, amount));
        parameters.Add("time", time);
        parameters.Add("easetype", actionType);
        parameters.Add("looptype", loopType);
        parameters.Add("delay", delayTime);
        parameters.Add("oncomplete", onCompleteFunction);
        parameters.Add("oncompletetarget", gameObject);
        parameters.Add("oncompleteparams", parameter);

        iTween.ScaleTo(obj, parameters);
    }

    /// <summary>
    /// Called by name when the left move ends, to finish the reordering described in
    /// OnLeftButtonClicked.
    /// </summary>
    void SetCharacterPosition()
    {
        characters.transform.GetChild(1).transform.SetAsFirstSibling();
        SetChosenCharacter();
    }

    /// <summary>
    /// Maps the front child's object name to an index. Any other name leaves chosenCharacter
    /// unchanged.
    /// </summary>
    void SetChosenCharacter()
    {
        // set chosen character
        switch (characters.transform.GetChild(2).name)
        {
            case "Character1":
                GameManager.instance.chosenCharacter = 0;
                break;
            case "Character2":
                GameManager.instance.chosenCharacter = 1;
                break;
            case "Character3":
                GameManager.instance.chosenCharacter = 2;
                break;
        }
    }

    /// <summary>
    /// Every child of buttons and characters must carry a Button, or GetComponent returns null and
    /// the loop throws.
    /// </summary>
    void DisableButtons()
    {
        //disable buttons
        for (int i = 0; i < buttons.transform.childCount; i++)
        {
            buttons.transform.GetChild(i).GetComponent<Button>().enabled = false;
        }

        for (int i = 0; i < characters.transform.childCount; i++)
        {
            characters.transform.GetChild(i).GetComponent<Button>().enabled = false;
        }
    }

    /// <summary>
    /// Among the characters, only child 2 is re-enabled, so only the front character can be
    /// clicked.
    /// </summary>
    void EnableButtons()
    {
        //enable buttons
        for (int i = 0; i < buttons.transform.childCount; i++)
        {
            buttons.transform.GetChild(i).GetComponent<Button>().enabled = true;
        }

        //chosen character selectable
        characters.transform.GetChild(2).GetComponent<Button>().enabled = true;
    }

    void ReplaceScene()
    {
        NavigationManager.instance.ReplaceScene(GameScene.SPA);
    }

    /// <summary>
    /// Starting from the order A, B, C, B is moved to the end, giving A, C, B. The three then move
    /// to points 1, 0 and 2, which brings B to the front. SetCharacterPosition then puts C first,
    /// giving C, A, B, so child index matches point index again before B's name is read.
    /// </summary>
    public void OnLeftButtonClicked()
    {
        DisableButtons();
        SoundManager.instance.PlayButtonClickSound();

        characters.transform.GetChild(1).transform.SetAsLastSibling();
        MoveAction(characters.transform.GetChild(0).gameObject, points.transform.GetChild(1).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
        MoveAction(characters.transform.GetChild(1).gameObject, points.transform.GetChild(0).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
        MoveAction(characters.transform.GetChild(2).gameObject, points.transform.GetChild(2).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none, onCompleteFunction: "SetCharacterPosition");

        // EnableButtons runs 0.01 seconds after the 0.5 second tweens end, so input returns only
        // once the carousel has settled.
        Invoke("EnableButtons", 0.51f);
    }

    public void OnRightButtonClicked()
    {
        DisableButtons();
        SoundManager.instance.PlayButtonClickSound();

        // Starting from A, B, C, A is moved to the end, giving B, C, A. That already matches
        // points 0, 1 and 2, so the callback only needs to read the new front, A.
        characters.transform.GetChild(0).transform.SetAsLastSibling();
        MoveAction(characters.transform.GetChild(0).gameObject, points.transform.GetChild(0).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
        MoveAction(characters.transform.GetChild(1).gameObject, points.transform.GetChild(1).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none);
        MoveAction(characters.transform.GetChild(2).gameObject, points.transform.GetChild(2).GetComponent<RectTransform>(), 0.5f, iTween.EaseType.linear, iTween.LoopType.none, onCompleteFunction: "SetChosenCharacter");

        Invoke("EnableButtons", 0.51f);
    }

    public void OnCharacterClicked()
    {
        SoundManager.instance.PlaySparkleSound();
        ParticleManager.instance.ShowParticle(characters.transform.GetChild(2).GetComponent<RectTransform>(), "pinkSparkle");

        DisableButtons();
        // The buttons stay disabled for the second before the scene change, so no other click can
        // interrupt it.
        Invoke("ReplaceScene", 1f);
    }
}
