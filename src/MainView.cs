/*
 * Runs the title screen. A short delay after start, it rocks the title back and forth and slides
 * the play, rate and more-games buttons to their end points with iTween. Button clicks then lead
 * to the selection scene, an external store or policy page, or quitting. The Escape key is read
 * every frame: when a quit popup is assigned it grows the popup to full size and asks the ad
 * manager for a video ad, otherwise it quits at once. The popup is opened and closed only through
 * its local scale, so a scale of exactly one means open and zero means closed.
 */
using UnityEngine;
using System.Collections;

public class MainView : MonoBehaviour
{
    //target gameobjects
    public GameObject title;
    public GameObject quitPopup;

    //target buttons
    public GameObject playButton;
    public GameObject rateUsButton;
    public GameObject moreGamesButton;

    //button end points
    public RectTransform playEndPoint;
    public RectTransform moreGamesEndPoint;
    public RectTransform rateUsEndPoint;

    // Use this for initialization
    void Start ()
    {
        // The tweens start 0.1 seconds after Start rather than inside it. SetViewContents is found
        // by its name string, so renaming the method breaks this call in a way the compiler cannot
        // catch.
        Invoke("SetViewContents", 0.1f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitPopup != null)
            {
                // Only a popup that is not already at full scale is grown, so a press while it is
                // fully open does nothing.
                if (quitPopup.GetComponent<RectTransform>().localScale != Vector3.one)
                {
                    Hashtable parameters = new Hashtable();
                    parameters.Add("scale", Vector3.one);
                    parameters.Add("time", 0.5f);
                    iTween.ScaleTo(quitPopup.gameObject, parameters);

					UnityAdsManager.instance.ShowVideoAd();
                }
            }
            else
            {
                OnQuitYesButtonClicked();
            }
        }	
	}

    void OnDestroy()
    {
        // iTween.Stop with no arguments halts every tween in the scene, including the endless
        // title rocking.
        iTween.Stop();
    }

    /// <summary>
    /// Builds the iTween hash for a move to the world x and y of location, leaving z alone. The
    /// optional callback named by onCompleteFunction is sent to this view's object, with parameter
    /// as its argument.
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

    void SetViewContents()
    {
        if (title != null)
        {
            Hashtable parameters = new Hashtable();
            // Ping-pong between the start rotation and -15 degrees on z, one second each way, so
            // the title rocks until OnDestroy stops it.
            parameters.Add("z", -15f);
            parameters.Add("time", 1.0f);
            parameters.Add("easetype", iTween.EaseType.linear);
            parameters.Add("looptype", iTween.LoopType.pingPong);
            iTween.RotateTo(title, parameters);
        }
        
        //move with tween
        MoveAction(playButton, playEndPoint, 0.75f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.2f);
        // All three buttons share one 0.75 second ease-out-back slide that starts 0.2 seconds in,
        // so they overshoot their end points slightly and land together.
        MoveAction(rateUsButton, rateUsEndPoint, 0.75f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.2f);
        MoveAction(moreGamesButton, moreGamesEndPoint, 0.75f, iTween.EaseType.easeOutBack, iTween.LoopType.none, 0.2f);
    }

	//play button clicked
    public void OnPlayButtonClicked()
    {
        GameManager.instance.LogDebug("Play Clicked");
        SoundManager.instance.PlayButtonClickSound();
        NavigationManager.instance.ReplaceScene(GameScene.SELECTION);
    }

    //morefun button clicked
    public void OnMoreFunButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        GameManager.instance.LogDebug("MoreFun Clicked");
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

	//privacy policy button clicked
	public void OnPrivacyPolicyButtonClicked()
	{
		SoundManager.instance.PlayButtonClickSound();
		GameManager.instance.LogDebug("PrivacyPolicy Clicked");
		Application.OpenURL("https://studio.example/privacy-policy/");
	}

	//quit button no clicked
	public void OnQuitNoButtonClicked()
	{
		GameManager.instance.LogDebug("QuitNo Clicked");
		SoundManager.instance.PlayButtonClickSound();
		// A scale of zero closes the popup at once and makes the Escape check in Update grow it
		// again on the next press.
		quitPopup.GetComponent<RectTransform>().localScale = Vector3.zero;
	}

	//quit button yes clicked
	public void OnQuitYesButtonClicked()
	{
		GameManager.instance.LogDebug("QuitYes Clicked");
		SoundManager.instance.PlayButtonClickSound();
		// Application.Quit has no effect in the editor, only in a built player.
		Application.Quit();
	}
}
