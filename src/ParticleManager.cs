/*
 * Spawns a short-lived effect prefab at a UI element's world position. The caller chooses the
 * effect by a string id. A single instance survives scene loads, kept the same way as the other
 * managers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParticleManager : MonoBehaviour {

    public GameObject starSparkle;
	public GameObject pinkSparkle;
    public GameObject levelComplete;
    public GameObject simpleSparkle;

	static ParticleManager _instance;

	public static ParticleManager instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType<ParticleManager>();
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
		
	/// <summary>
	/// Unknown ids fall to default and spawn nothing. The RectTransform supplies only its position,
	/// and rotation is always identity.
	/// </summary>
	public void ShowParticle(RectTransform particlePosition, string id)
	{
		Vector3 loc = particlePosition.transform.position;
        switch (id)
        {
            case "starSparkle":
                {
                    GameObject sparkle =Instantiate( starSparkle, loc, Quaternion.identity );
				    // The clone removes itself after 2 seconds, so callers never clean it up.
				    Destroy( sparkle, 2f );}
                break;
		case "pinkSparkle":
			{
				GameObject sparkle =Instantiate( pinkSparkle, loc, Quaternion.identity );
				Destroy( sparkle, 2f );}
			break;
            case "levelComplete":
                {
                    GameObject sparkle =Instantiate( levelComplete, loc, Quaternion.identity );
                    // This effect lives 4 seconds, twice as long as the sparkles.
                    Destroy( sparkle, 4f );
                }
                break;
            case "simpleSparkle":
                {
                    GameObject sparkle =Instantiate( simpleSparkle, loc, Quaternion.identity );
                    Destroy( sparkle, 2f );
                }
                break;
            default:
                break;
        }
	}
}
