/*
 * Builds in code the objects that the scripts use, in place of the engine's scenes and prefabs:
 * the managers, the main camera and, under one inactive root, the screen templates that
 * NavigationManager instantiates. Each view's fields are filled with objects named after them.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class SceneBuilder
{
    public static void Build()
    {
        Engine.Reset();
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.backgroundLoop = Make("BackgroundLoop", sound.transform).AddComponent<AudioSource>();
        soundManager.shower = Make("Shower", sound.transform).AddComponent<AudioSource>();
        soundManager.steamer = Make("Steamer", sound.transform).AddComponent<AudioSource>();
        soundManager.rub = Make("Rub", sound.transform).AddComponent<AudioSource>();
        foreach (FieldInfo field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(soundManager, new AudioClip { name = field.Name });

        GameObject camera = new GameObject("MainCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        Transform templates = new GameObject("Templates").transform;
        templates.gameObject.SetActive(false);

        ParticleManager particles = new GameObject("ParticleManager").AddComponent<ParticleManager>();
        particles.starSparkle = Make("StarSparkle", templates);
        particles.pinkSparkle = Make("PinkSparkle", templates);
        particles.levelComplete = Make("LevelComplete", templates);
        particles.simpleSparkle = Make("SimpleSparkle", templates);

        NavigationManager navigation = new GameObject("NavigationManager").AddComponent<NavigationManager>();
        navigation.launchScene = GameScene.MAINMENU;
        navigation.gdpr = Make("GDPR", templates);
        navigation.gdpr.AddComponent<Canvas>();
        navigation.mainMenu = BuildMainMenu(templates);
        navigation.selection = BuildSelection(templates);
        navigation.spa = BuildSpa(templates);
        navigation.makeUp = BuildMakeUp(templates);
        navigation.dressUp = BuildDressUp(templates);
        Engine.Step(); // the first frame, which puts up the launch screen before any command, as the engine does before any touch
    }

    static GameObject BuildMainMenu(Transform templates)
    {
        MainView view = Screen<MainView>("MainMenu", templates);
        Transform root = view.transform;
        view.title = Img("Title", root, 0, 250).gameObject;
        view.playButton = Btn("PlayButton", root, 0, -600, view.OnPlayButtonClicked).gameObject;
        view.rateUsButton = Btn("RateUsButton", root, -900, -250, null).gameObject;
        view.moreGamesButton = Btn("MoreGamesButton", root, 900, -250, view.OnMoreFunButtonClicked).gameObject;
        Btn("PrivacyPolicyButton", root, 550, -320, view.OnPrivacyPolicyButtonClicked);
        view.playEndPoint = Point("PlayEndPoint", root, 0, -100);
        view.rateUsEndPoint = Point("RateUsEndPoint", root, -300, -250);
        view.moreGamesEndPoint = Point("MoreGamesEndPoint", root, 300, -250);
        view.quitPopup = Img("QuitPopup", root, 0, 0).gameObject;
        view.quitPopup.transform.localScale = Vector3.zero;
        Btn("Yes", view.quitPopup.transform, -120, -80, view.OnQuitYesButtonClicked);
        Btn("No", view.quitPopup.transform, 120, -80, view.OnQuitNoButtonClicked);
        return view.gameObject;
    }

    static GameObject BuildSelection(Transform templates)
    {
        SelectionView view = Screen<SelectionView>("Selection", templates);
        Transform root = view.transform;
        view.points = Point("Points", root, 0, 0);
        float[] x = { -400, 400, 0 };
        view.characters = Make("Characters", root);
        for (int i = 0; i < 3; i++)
        {
            Point("Point" + (i + 1), view.points, x[i], 0);
            Btn("Character" + (i + 1), view.characters.transform, x[i], 0, view.OnCharacterClicked).enabled = i == 2;
        }
        view.buttons = Make("Buttons", root);
        Btn("Left", view.buttons.transform, -600, -300, view.OnLeftButtonClicked);
        Btn("Right", view.buttons.transform, 600, -300, view.OnRightButtonClicked);
        return view.gameObject;
    }

    // Helpers for the objects of the screens.

    public static T Screen<T>(string name, Transform templates) where T : Behaviour, new()
    {
        GameObject root = Make(name, templates);
        if (typeof(T) != typeof(Canvas)) root.AddComponent<Canvas>();
        return root.AddComponent<T>();
    }

    public static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static RectTransform Point(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y).transform;
    }

    public static Image Img(string name, Transform parent, float x, float y, string sprite = null)
    {
        Image image = Make(name, parent, x, y).AddComponent<Image>();
        if (sprite != null) image.sprite = new Sprite { name = sprite };
        return image;
    }

    public static Button Btn(string name, Transform parent, float x, float y, UnityAction handler)
    {
        Button button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        if (handler != null) button.onClick.AddListener(handler);
        return button;
    }

    public static Button Btn(string name, Transform parent, float x, float y, UnityAction<int> handler, int argument)
    {
        Button button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        button.onClick.AddListener(handler, argument);
        return button;
    }
}
