/*
 * Keeps one GameManager alive across scene loads to hold game-wide data: item catalogues, flags,
 * selected BaseItem references and a Player. Awake registers the first instance and destroys later
 * copies. The static instance getter searches the scene when no Awake has registered one yet.
 * Start resets the flags, creates the Player and fills every catalogue list through SetData, so
 * none of this is set up before Start runs.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    //Instance
    private static GameManager _instance;
    /// <summary>
    /// When _instance is still null, for example because another script's Awake ran first, this
    /// finds a GameManager in the loaded scene and marks it to survive scene loads.
    /// </summary>
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();             
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    //Variables
    public bool ShowDebugLogs = false;
    /// <summary>
    /// Each list comes from one DataProvider call in SetData. This class does not assign them until
    /// Start runs, so a read from another script's Awake finds nothing.
    /// </summary>
    public ArrayList characterClothesDataList;
    public ArrayList crownMakeUpDataList;
    public ArrayList crownDressUpDataList;
    public ArrayList spaViewClothesDataList;
    public ArrayList characterHairDataList;
    public ArrayList characterWetHairDataList;
    public ArrayList earRingDataList;
    public ArrayList eyeLashDataList;
    public ArrayList eyeLensDataList;
    public ArrayList eyeShadeDataList;
    public ArrayList hairDataList;
    public ArrayList lipsDataList;
    public ArrayList cheekShadeDataList;
    public ArrayList backgroundsDataList;
    public ArrayList dressesDataList;
    public ArrayList necklaceDataList;
    public ArrayList shoesDataList;
    public ArrayList bagsDataList;
    public ArrayList braceletDataList;

    [HideInInspector]
    public bool isGameFirstLoop;
    [HideInInspector]
    public bool isGamePaused;
    [HideInInspector]
    public string currentScene;
    [HideInInspector]
    public int chosenCharacter;
    [HideInInspector]
    public int shampooDropLimit;
    [HideInInspector]
    public int conditionerDropLimit;
    [HideInInspector]
    public bool maskingEnabled;
    [HideInInspector]
    public ContactPoint2D contact;
    [HideInInspector]
    public bool isPhotoShootView;

    /// <summary>
    /// This class never assigns these references; they hold only what other scripts or the
    /// Inspector put there.
    /// </summary>
    public BaseItem selectedCharacter;
    public BaseItem selectedCheekShade;
    public BaseItem selectedEyeShade;
    public BaseItem selectedEyeLash;
    public BaseItem selectedEyeLens;
    public BaseItem selectedEarRing;
    public BaseItem selectedLipStick;
    public BaseItem selectedHair;
    public BaseItem selectedCrown;

    public BaseItem selectedBackground;
    public BaseItem selectedDress;
    public BaseItem selectedNecklace;
    public BaseItem selectedShoes;
    public BaseItem selectedBag;
    public BaseItem selectedBracelet;

    public Player player;

    private void Awake()
    {
        Debug.Log("Awake Called");

        // The first GameManager to wake becomes the shared instance. A later copy, such as one in
        // a scene loaded afterwards, destroys its whole GameObject so only one survives.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
        Debug.Log("Start Called");
        isGamePaused = false;
        isGameFirstLoop = true;
        // Input is global, so this turns off multi-touch for the whole app, not just this object.
        Input.multiTouchEnabled = false;
        maskingEnabled = false;
        player = new Player();

        // Replaces every catalogue list with a fresh list from DataProvider.
        SetData();
    }

    private void OnEnable()
    {
        Debug.Log("OnEnable Called");
    }

    private void OnDisable()
    {
        Debug.Log("OnDisable Called");
    }

    // Update is called once per frame
    void Update()
    {    
    }

    void SetData()
    {
        spaViewClothesDataList = DataProvider.GetSpaViewClothesDataList();
        characterHairDataList = DataProvider.GetCharacterHairDataList();
        characterClothesDataList = DataProvider.GetCharacterClothesDataList();
        characterWetHairDataList = DataProvider.GetCharacterWetHairDataList();
        backgroundsDataList = DataProvider.GetBackgroundsDataList();
        dressesDataList = DataProvider.GetDressesDataList();
        necklaceDataList = DataProvider.GetNecklacesDataList();
        shoesDataList = DataProvider.GetShoesDataList();
        hairDataList = DataProvider.GetHairDataList();
        bagsDataList = DataProvider.GetBagsDataList();
        braceletDataList = DataProvider.GetBraceletDataList();
        cheekShadeDataList = DataProvider.GetCheekShadeDataList();
        earRingDataList = DataProvider.GetEarRingDataList();
        eyeLashDataList = DataProvider.GetEyeLashDataList();
        eyeLensDataList = DataProvider.GetEyeLensDataList();
        eyeShadeDataList = DataProvider.GetEyeShadeDataList();
        lipsDataList = DataProvider.GetLipsDataList();
        crownMakeUpDataList = DataProvider.GetCrownMakeUpDataList();
        crownDressUpDataList = DataProvider.GetCrownDressUpDataList();
    }

    /// <summary>
    /// Prefixes the message with "GameManager &gt;&gt; " and writes it only when ShowDebugLogs is
    /// true. That flag defaults to false, so calls stay silent unless it is enabled on the
    /// component.
    /// </summary>
    public void LogDebug(string message)
    {
        if (ShowDebugLogs)
            Debug.Log("GameManager >> " + message);
    }

    /// <summary>
    /// Uses the same ShowDebugLogs switch as LogDebug, but logs as an error.
    /// </summary>
    void LogErrorDebug(string message)
    {
        if (ShowDebugLogs)
            Debug.LogError("GameManager >> " + message);
    }
}
