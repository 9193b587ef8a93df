/*
 * Keeps one screen on display at a time. Each change destroys the running screen, instantiates the
 * prefab mapped to the requested GameScene, pushes that scene onto navigationStack and activates
 * it. Start shows launchScene. Update checks for Escape every frame and, unless GameManager
 * reports a pause, sends the screen on top of the stack to its previous step. One instance
 * survives scene loads: Awake claims the static slot and destroys later copies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NavigationManager : MonoBehaviour {
    public bool ShowDebugLogs = false;
    /// <summary>
    /// If read before any Awake has run, the getter finds the component by search and marks its
    /// gameObject to survive scene loads.
    /// </summary>
    public static NavigationManager instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<NavigationManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private static NavigationManager _instance;
    
    /// <summary>
    /// Every scene change pushes here, so after Start the top always names the screen being shown.
    /// </summary>
    public Stack navigationStack;
    public GameScene launchScene;

    public GameObject gdpr;
	public GameObject mainMenu;
	public GameObject selection;
	public GameObject spa;
	public GameObject makeUp;
    public GameObject dressUp;

    /// <summary>
    /// Only one screen instance exists at a time; it is destroyed before the next one is made.
    /// </summary>
    private GameObject runningScene;
    private Dictionary<string, Stack> navigationStacks = new Dictionary<string, Stack>() { };


    //MonoBehavior Functions

    void Awake()
    {
        Debug.Log("Awake Called");
        if (_instance == null)
        {
            // The first instance to wake becomes the shared one, and any later copy removes its
            // whole gameObject.
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

	void Update () {
	    OnBackKeyPressed();	
	}
    void Start()
    {
        runningScene = null;
        // The stack must exist before SetGameScene pushes the launch scene.
        navigationStack = new Stack();
        SetGameScene(launchScene);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

	//Private Methods
	void SetGameScene(GameScene scene) {
        if (runningScene != null)
        {
            // Destroy takes effect at the end of the frame, so the old and new screens coexist
            // briefly.
            Destroy(runningScene);
        }

        switch (scene)
        {
            case GameScene.GDPR:
                runningScene = GetGameSceneInstance(gdpr);
                break;

            case GameScene.MAINMENU:
                runningScene = GetGameSceneInstance(mainMenu);
                break;

            case GameScene.SELECTION:
                runningScene = GetGameSceneInstance(selection);
                break;

            case GameScene.SPA:
                runningScene = GetGameSceneInstance(spa);
                break;

            case GameScene.MAKEUP:
                runningScene = GetGameSceneInstance(makeUp);
                break;

            case GameScene.DRESSUP:
                runningScene = GetGameSceneInstance(dressUp);
                break;
        }

        navigationStack.Push(scene);
        runningScene.SetActive(true);       
    }



    GameObject GetGameSceneInstance(GameObject prefab)
    {
        GameObject loadedScene = Instantiate(prefab);
        // Copying the prefab name drops the "(Clone)" suffix that Instantiate adds.
        loadedScene.name = prefab.name;
        // Each scene prefab is expected to have a Canvas on its root, rendering through the main
        // camera.
        loadedScene.GetComponent<Canvas>().worldCamera = Camera.main;
        return loadedScene;
    }

    // Public methods

    public void ReplaceScene(GameScene scene)
    {
        SetGameScene(scene);
    }

    public void ReplaceSceneWithClear(GameScene scene)
    {
        // Clearing first leaves the new scene as the only entry in the history.
        navigationStack.Clear();
        SetGameScene(scene);
    }
    void OnBackKeyPressed()
    {
        // GDPR and MAINMENU have no case below, so the back key does nothing on those screens.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.instance.isGamePaused==false)
        {
            // Peek does not remove the entry, and ReplaceScene pushes the destination. Going back
            // from SPA therefore turns SELECTION, SPA into SELECTION, SPA, SELECTION.
            GameScene currentScene = (GameScene)navigationStack.Peek();

            switch (currentScene)
            {
                case GameScene.SELECTION:
                    ReplaceScene(GameScene.MAINMENU);
                    break;

                case GameScene.SPA:
                    ReplaceScene(GameScene.SELECTION);
                    break;

                case GameScene.MAKEUP:
                    ReplaceScene(GameScene.SPA);
                    break;

                case GameScene.DRESSUP:
                    // The photo-shoot view returns to character choice, skipping makeup.
                    if (GameManager.instance.isPhotoShootView == true)
                    {
                        ReplaceScene(GameScene.SELECTION);
                    }
                    else
                    {
                        ReplaceScene(GameScene.MAKEUP);
                    }
                    break;
                }
           
        }
    }
}
