/*
 * Drives the make-up scene. On wake it dresses the face with the chosen character's clothes and
 * hair sprites. After that, each grid click swaps one feature's sprite from a GameManager data
 * list, records the pick, and plays sounds and sparkles. Eight steps are tracked in tickCounter,
 * one slot each for ear ring, cheek shade, eye lash, eye lens, hair, eye shade, lipstick and
 * crown. Each grid and drag handler sets its slot and calls CheckActivity, which reveals the next
 * button once all eight are set. The next button hands a copy of the made-up face to the player
 * and moves on to the dress-up scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MakeUpView : MonoBehaviour {

    //images
    public RectTransform handEndPoint;
    public Image earRing;
    public Image eyeLens;
    public Image eyeLash;
    public Image hair;
    public Image crown;
    public Image clothes;

    //gameobjects
    public GameObject makeUpParent;
    public GameObject grids;
    public GameObject nextButton;
    public GameObject hand;
    public GameObject cheekShadeGrid;
    public GameObject eyeShadeGrid;
    
    //variables
    private int[] tickCounter;

    /// <summary>
    /// Runs before Start, so the face already wears the character's clothes and hair on the first
    /// frame. selectedCharacter is used as a scratch slot and ends up holding the hair entry, not
    /// the clothes entry. chosenCharacter must be a valid index into both lists.
    /// </summary>
    void Awake()
    {
        GameManager.instance.selectedCharacter = GameManager.instance.characterClothesDataList[GameManager.instance.chosenCharacter] as BaseItem;
        clothes.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
        clothes.SetNativeSize();

        GameManager.instance.selectedCharacter = GameManager.instance.characterHairDataList[GameManager.instance.chosenCharacter] as BaseItem;
        hair.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCharacter.getInGameImageName());
        hair.SetNativeSize();
    }

    // Use this for initialization
    void Start () {
        GameManager.instance.currentScene = "MakeUp";

        tickCounter = new int[8];
        // Hair counts as done from the start because Awake has already put the character's own
        // hair on, so the next button can appear without picking a new hair.
        tickCounter[4] = 1;

        Invoke("SetViewContents", 0.1f);

		// The interstitial ad is requested 0.2 seconds after Start, just after SetViewContents
		// runs.
		Invoke("ShowAd", 0.2f);

    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnDisable()
    {
        // Leaving the scene silences the sounds it started.
        SoundManager.instance.StopSceneSounds();
    }

	void ShowAd()
	{
		ShowCharboostMethods.instance.showCharboostInterstitial("Mid");
	}

    void SetViewContents()
    {
        
    }

    /// <summary>
    /// These tween helpers pack their arguments into an iTween hash, and any completion callback is
    /// sent by name to this view's object.
    /// </summary>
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

    /// <summary>
    /// Rotates to an absolute z angle in degrees, not by an amount added to the current angle.
    /// </summary>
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

    /// <summary>
    /// Scales uniformly to the given factor on all three axes.
    /// </summary>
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
    /// Slots only ever hold 0 or 1, so a sum of 8 means every step is done. For example, ear ring,
    /// hair and crown alone give 3 and the button stays hidden. Once shown, the button is hidden
    /// again only by OnNextButtonClicked.
    /// </summary>
    void CheckActivity()
    {
        int counter = 0;

        for (int i = 0; i < tickCounter.Length; i++)
            counter += tickCounter[i];

        if (counter == 8)
        {
            nextButton.SetActive(true);
        }
    }

    void DisableHand()
    {
        Destroy(hand);
    }

    /// <summary>
    /// Shows only the sub-grid at index id by first hiding every child of grids. id must be a valid
    /// child index, or GetChild throws after all the sub-grids are already hidden.
    /// </summary>
    public void OnMainGridButtonClicked(int id)
    {
        for (int i = 0; i < grids.transform.childCount; i++)
        {
            grids.transform.GetChild(i).gameObject.SetActive(false);
        }

        SoundManager.instance.PlayButtonClickSound();
        grids.transform.GetChild(id).gameObject.SetActive(true);
    }

    /// <summary>
    /// Each item handler follows one pattern: play feedback sounds and sparkles on the feature's
    /// image, mark its slot, then load the sprite named by the picked item from Resources and
    /// resize the image to the sprite's native size. An entry that is not a BaseItem becomes null
    /// through the as cast, and the sprite load then throws.
    /// </summary>
    public void OnEarRingGridClicked(int id)
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlaySparkleSound();
        SoundManager.instance.PlayRandomAppreciationVoice();
        ParticleManager.instance.ShowParticle(earRing.GetComponent<RectTransform>(), "pinkSparkle");

        tickCounter[0] = 1;
        CheckActivity();

        GameManager.instance.selectedEarRing = GameManager.instance.earRingDataList[id] as BaseItem;
        earRing.sprite = Resources.Load<Sprite>(GameManager.instance.selectedEarRing.getInGameImageName());
        earRing.SetNativeSize();
    }

    /// <summary>
    /// Beginning to drag the cheek brush is enough to count the step; the drag does not have to
    /// finish.
    /// </summary>
    public void OnBeginDragOfCheekShade()
    {
        tickCounter[1] = 1;
        CheckActivity();
    }

    public void OnEyeLashGridClicked(int id)
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlaySparkleSound();
        SoundManager.instance.PlayRandomAppreciationVoice();
        ParticleManager.instance.ShowParticle(eyeLash.GetComponent<RectTransform>(), "pinkSparkle");

        tickCounter[2] = 1;
        CheckActivity();

        GameManager.instance.selectedEyeLash = GameManager.instance.eyeLashDataList[id] as BaseItem;
        eyeLash.sprite = Resources.Load<Sprite>(GameManager.instance.selectedEyeLash.getInGameImageName());      //load sprite with path and name given to game item name
        eyeLash.SetNativeSize();
    }

    public void OnEyeLensGridClicked(int id)
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlaySparkleSound();
        SoundManager.instance.PlayRandomAppreciationVoice();
        ParticleManager.instance.ShowParticle(eyeLens.GetComponent<RectTransform>(), "pinkSparkle");

        tickCounter[3] = 1;
        CheckActivity();

        GameManager.instance.selectedEyeLens = GameManager.instance.eyeLensDataList[id] as BaseItem;
        eyeLens.sprite = Resources.Load<Sprite>(GameManager.instance.selectedEyeLens.getInGameImageName());    
        eyeLens.SetNativeSize();
    }

    public void OnHairGridClicked(int id)
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlaySparkleSound();
        // Hair plays its own music cue instead of a random praise voice.
        SoundManager.instance.PlayPerfectHairCutMusic();
        ParticleManager.instance.ShowParticle(hair.GetComponent<RectTransform>(), "pinkSparkle");

        tickCounter[4] = 1;
        CheckActivity();

        GameManager.instance.selectedHair = GameManager.instance.hairDataList[id] as BaseItem;
        hair.sprite = Resources.Load<Sprite>(GameManager.instance.selectedHair.getInGameImageName());            
        hair.SetNativeSize();
    }

    public void OnBeginDragOfEyeShade()
    {
        tickCounter[5] = 1;
        CheckActivity();
    }

    public void OnCrownGridClicked(int id)
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.PlaySparkleSound();
        SoundManager.instance.PlayRandomAppreciationVoice();
        ParticleManager.instance.ShowParticle(crown.GetComponent<RectTransform>(), "pinkSparkle");

        // Crown uses slot 7 and lipstick uses slot 6, so slot numbers do not follow the order of
        // the handlers.
        tickCounter[7] = 1;
        CheckActivity();

        GameManager.instance.selectedCrown = GameManager.instance.crownMakeUpDataList[id] as BaseItem;
        crown.sprite = Resources.Load<Sprite>(GameManager.instance.selectedCrown.getInGameImageName());           
        crown.SetNativeSize();
    }

    public void OnBeginDragOfLipStick()
    {
        tickCounter[6] = 1;
        CheckActivity();
    }

    /// <summary>
    /// Walks ten slot children under the first child of the grid's first child. For each slot that
    /// holds nothing, whichever transform is the grid's child 1 at that moment is reparented into
    /// it. Setting Transform.parent keeps the world position, so the moved object stays where it
    /// was on screen. Fewer than ten slots makes GetChild throw.
    /// </summary>
    public void OnEndDragOfCheekShadeBrush()
    {
        for (int i = 0; i < 10; i++)
        {
            if (cheekShadeGrid.transform.GetChild(0).GetChild(0).GetChild(i).childCount == 0)
            {
                cheekShadeGrid.transform.GetChild(1).parent = cheekShadeGrid.transform.GetChild(0).GetChild(0).GetChild(i);
            }
        }
    }

    /// <summary>
    /// Same placement as the cheek brush, applied to the eye shade grid.
    /// </summary>
    public void OnEndDragOfEyeShadeBrush()
    {
        for (int i = 0; i < 10; i++)
        {
            if (eyeShadeGrid.transform.GetChild(0).GetChild(0).GetChild(i).childCount == 0)
            {
                eyeShadeGrid.transform.GetChild(1).parent = eyeShadeGrid.transform.GetChild(0).GetChild(0).GetChild(i);
            }
        }
    }

    public void OnNextButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        nextButton.SetActive(false);

		// A copy of the face object, not the scene's own one, goes to the player, so the make-up
		// is captured in its current state before the scene is replaced.
		GameObject sample = Instantiate (makeUpParent);

		GameManager.instance.player.SetCharacterMakeUp (sample);
        NavigationManager.instance.ReplaceScene(GameScene.DRESSUP);
    }
}
