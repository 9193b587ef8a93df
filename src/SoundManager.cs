/*
 * Plays the game's audio through two kinds of source. Voice lines and effects are one-shot clips
 * played through the AudioSource on this same gameObject. The shower, steamer and rubbing loops
 * each have their own AudioSource that is started and stopped by a flag. Background music volume
 * and pitch are set on a separate source. The instance survives scene loads as a single shared
 * copy.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public bool isTesting;

	/// <summary>
	/// These four sources are played directly, unlike the clips below, which go through this
	/// object's AudioSource.
	/// </summary>
	public AudioSource backgroundLoop;
    public AudioSource shower;
    public AudioSource steamer;
    public AudioSource rub;

	public AudioClip buttonClick;
	public AudioClip wow;
	public AudioClip loveIt;
	public AudioClip prettyMakeUp;
	public AudioClip gorgeousDresses;
	public AudioClip perfect;
	public AudioClip sparkleSound;
	public AudioClip awesome;
	public AudioClip fabulous;
    public AudioClip cameraClick;
    public AudioClip popUp;
    public AudioClip perfectHairCut;
    public AudioClip doll;
    public AudioClip niceWork;
    public AudioClip ouch;
    public AudioClip pluck;
    public AudioClip shampoo;
    public AudioClip kate;
    public AudioClip jesicca;
    public AudioClip ashlee;
    public AudioClip cream;
    public AudioClip tada;
    public AudioClip tryAgain;
    public AudioClip ohNo;
	public bool showDebugLogs;

	static SoundManager _instance;

	public static SoundManager instance
	{
		get
		{
			// If read before Awake, the getter finds the instance by search and marks it to
			// survive loads.
			if( _instance == null )
			{
				_instance = FindObjectOfType<SoundManager>();
				DontDestroyOnLoad( _instance.gameObject );
			}

			return _instance;
		}
	}

	void Awake()
	{
		if( _instance == null )
		{
			_instance = this;
			DontDestroyOnLoad( this );
		}
		else if( this != _instance )
		{
			Destroy( gameObject );
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetBackgroundMusicVolume( float value )
	{
		// Only the background source is affected; one-shot clips and loops keep their own volume
		// and pitch.
		backgroundLoop.volume = value;
	}

	public void SetBackgroundMusicPitch( float value )
	{
		backgroundLoop.pitch = value;
	}

	public void PlayButtonClickSound()
	{
		// An unassigned clip makes this a silent no-op; every Play method follows the same
		// pattern.
		if (buttonClick) 
		{
			// PlayOneShot layers clips on one source, so overlapping calls sound together instead
			// of cutting each other off.
			gameObject.GetComponent<AudioSource>().PlayOneShot (buttonClick);
		}
	}

	public void PlayPrettyMakeUpMusic()
	{
		if (prettyMakeUp) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (prettyMakeUp);
		}
	}

	public void PlayGorgeousDressMusic()
	{
		if (gorgeousDresses) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (gorgeousDresses);
		}
	}

	public void PlayTadaMusic()
	{
		if (tada) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (tada);
		}
	}

    public void PlayTryAgainMusic()
    {
        if (tryAgain)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(tryAgain);
        }
    }

    public void PlayOhNoMusic()
    {
        if (ohNo)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(ohNo);
        }
    }

    public void PlayPerfectMusic()
	{
		if (perfect) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (perfect);
		}
	}

	public void PlayWowMusic()
	{
		if (wow) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (wow);
		}
	}

    public void PlayOuchMusic()
    {
        if (ouch)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(ouch);
        }
    }

    public void PlayNiceWorkMusic()
    {
        if (niceWork)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(niceWork);
        }
    }

    public void PlayPluckingMusic()
    {
        if (pluck)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(pluck);
        }
    }

    public void PlayDollMusic()
    {
        if (doll)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(doll);
        }
    }

    public void PlayLoveItMusic()
	{
		if (loveIt) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (loveIt);
		}
	}

    public void PlayPerfectHairCutMusic()
    {
        if (perfectHairCut)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(perfectHairCut);
        }
    }

    public void PlaySparkleSound()
	{
		if (sparkleSound) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (sparkleSound);
		}
	}

	public void PlayAwesomeMusic()
	{
		if (awesome) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (awesome);
		}
	}

	public void PlayFabulousMusic()
	{
		if (fabulous) 
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot (fabulous);
		}
	}

    public void PlayCameraClickSound()
    {
        if (cameraClick)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cameraClick);
        }
    }

    public void PlayPopUpSound()
    {
        if (popUp)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(popUp);
        }
    }

    public void PlayShampooSound()
    {
        if (shampoo)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(shampoo);
        }
    }

    public void PlayKateSound()
    {
        if (kate)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(kate);
        }
    }

    public void PlayJesiccaSound()
    {
        if (jesicca)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(jesicca);
        }
    }

    public void PlayAshleeSound()
    {
        if (ashlee)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(ashlee);
        }
    }

    public void PlayCreamSound()
    {
        if (cream)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cream);
        }
    }

    public void PlayRandomAppreciationVoice()
	{
		// The integer Random.Range excludes its upper bound, so randomChoice is 1 to 5. Each of
		// the five cases below is equally likely, about 20% each.
		int randomChoice = Random.Range( 1, 6 );

		switch( randomChoice )
		{
		case 1:
			if (awesome) 
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot (awesome);
			}
			break;

		case 2:
			if (wow) 
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot (wow);
			}
			break;

		case 3:
			if (fabulous) 
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot (fabulous);
			}
			break;

		case 4:
			if (perfect) 
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot (perfect);
			}
			break;

		case 5:
			if (loveIt) 
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot (loveIt);
			}
			break;
		}
	}

    /// <summary>
    /// Repeated calls with true keep a running loop going without restarting it. Any call with
    /// false stops it.
    /// </summary>
    public void PlayShowerLoop(bool enable)
    {
        if (shower && enable)
        {
            if (!shower.isPlaying)
                shower.Play();
        }
        else if (shower)
            shower.Stop();
    }

    public void PlaySteamerLoop(bool enable)
    {
        if (steamer && enable)
        {
            if (!steamer.isPlaying)
                steamer.Play();
        }
        else if (steamer)
            steamer.Stop();
    }

    public void PlayRubbingLoop(bool enable)
    {
        if (rub && enable)
        {
            if (!rub.isPlaying)
                rub.Play();
        }
        else if (rub)
            rub.Stop();
    }
    /// <summary>
    /// This stops this object's AudioSource, cutting off one-shot clips still sounding. The loops
    /// are stopped through their own methods.
    /// </summary>
    public void StopSceneSounds()
    {
        gameObject.GetComponent<AudioSource>().Stop();
    }

}
