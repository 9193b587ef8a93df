/*
 * Builds in code the objects that the scripts use, in place of the engine's scenes and prefabs:
 * the managers, the main camera and, under one inactive root, the screen templates that
 * NavigationManager instantiates. Each view's fields are filled with objects named after them.
 * The spa's tools rest at the sides of the screen, away from the character, so that nothing
 * touches until a drag brings it there. MakeUp's MakeUpParent sits at the screen's origin, so the
 * copy that its Next makes (a root-level object at that world position) lands on DressUp's
 * MakeUpParent when DressUpView re-parents it keeping its local position.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneBuilder
{
    public static void Build()
    {
        Engine.Reset();
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        // Four child AudioSources, one per named channel, sit beside the AudioSource on the
        // manager's own object.
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.backgroundLoop = Make("BackgroundLoop", sound.transform).AddComponent<AudioSource>();
        soundManager.shower = Make("Shower", sound.transform).AddComponent<AudioSource>();
        soundManager.steamer = Make("Steamer", sound.transform).AddComponent<AudioSource>();
        soundManager.rub = Make("Rub", sound.transform).AddComponent<AudioSource>();
        // Every public field of SoundManager typed AudioClip gets a new clip named after the
        // field, so no public clip field is left null, whatever clips the class declares.
        foreach (FieldInfo field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(soundManager, new AudioClip { name = field.Name });

        GameObject camera = new GameObject("MainCamera");
        // Unity's Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        Transform templates = new GameObject("Templates").transform;
        // Every template hangs under this inactive root, so all templates are inactive in the
        // hierarchy. Show skips them, Find prefers an active object of the same name at the same
        // level, and the commands' Handler check refuses their components.
        templates.gameObject.SetActive(false);

        ParticleManager particles = new GameObject("ParticleManager").AddComponent<ParticleManager>();
        // The four effect prefabs are empty objects among the templates.
        particles.starSparkle = Make("StarSparkle", templates);
        particles.pinkSparkle = Make("PinkSparkle", templates);
        particles.levelComplete = Make("LevelComplete", templates);
        particles.simpleSparkle = Make("SimpleSparkle", templates);

        NavigationManager navigation = new GameObject("NavigationManager").AddComponent<NavigationManager>();
        // The launch screen is the main menu; the GDPR template below gets only a Canvas and no
        // content.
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
        // Play, rate-us and more-games buttons start away from their end points below. Play is at
        // y -600 against -100, and the side buttons are at x ∓900 against ∓300.
        view.playButton = Btn("PlayButton", root, 0, -600, view.OnPlayButtonClicked).gameObject;
        // Rate-us has no handler, so clicking it runs a frame and calls nothing.
        view.rateUsButton = Btn("RateUsButton", root, -900, -250, null).gameObject;
        view.moreGamesButton = Btn("MoreGamesButton", root, 900, -250, view.OnMoreFunButtonClicked).gameObject;
        // The privacy button exists only as a child; the view holds no field for it.
        Btn("PrivacyPolicyButton", root, 550, -320, view.OnPrivacyPolicyButtonClicked);
        view.playEndPoint = Point("PlayEndPoint", root, 0, -100);
        view.rateUsEndPoint = Point("RateUsEndPoint", root, -300, -250);
        view.moreGamesEndPoint = Point("MoreGamesEndPoint", root, 300, -250);
        view.quitPopup = Img("QuitPopup", root, 0, 0).gameObject;
        // Hidden by scale zero, not by deactivation, so the popup and its Yes and No buttons stay
        // active. Show lists the popup with scale=0, and click accepts its buttons.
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
        // Three slots at x -400, 400 and 0; point i and character i share the same x.
        float[] x = { -400, 400, 0 };
        view.characters = Make("Characters", root);
        for (int i = 0; i < 3; i++)
        {
            Point("Point" + (i + 1), view.points, x[i], 0);
            // Only Character3, the one at x 0, has its button enabled; clicking either of the
            // others prints that it is off.
            Btn("Character" + (i + 1), view.characters.transform, x[i], 0, view.OnCharacterClicked).enabled = i == 2;
        }
        view.buttons = Make("Buttons", root);
        Btn("Left", view.buttons.transform, -600, -300, view.OnLeftButtonClicked);
        Btn("Right", view.buttons.transform, 600, -300, view.OnRightButtonClicked);
        return view.gameObject;
    }

    // Names of the tool sprites by tool id; a tool shows "<name>" at rest and "<name>-drag" while
    // dragged. Ids 0, 2, 4, 13 and 16 are placeholders that no tool uses.
    static readonly string[] spaToolNames =
    {
        "alcohol", "shampoo", "powder-brush", "conditioner", "sponge", "towel", "shower", "cream",
        "pimple-remover", "soap", "cucumber", "strawberry", "mask-shower", "tweezers", "mirror",
        "plucker", "cucumber-mask", "steamer"
    };

    static GameObject BuildSpa(Transform templates)
    {
        SpaView view = Screen<SpaView>("Spa", templates);
        Transform root = view.transform;

        // All three lists get one entry per name in spaToolNames, 18 in all, so an id indexes the
        // same tool in each. Tools starts as nulls so that SpaTool and the lines below can fill
        // tools[id] by index.
        view.gridToolsSprites = new List<Sprite>();
        view.toolsSprites = new List<Sprite>();
        view.tools = new List<GameObject>();
        foreach (string tool in spaToolNames)
        {
            view.gridToolsSprites.Add(new Sprite { name = tool });
            view.toolsSprites.Add(new Sprite { name = tool + "-drag" });
            view.tools.Add(null);
        }
        view.masks = new List<Sprite>();
        foreach (string mask in new[] { "green-mask", "orange-mask", "pink-mask", "soap-mask" })
            view.masks.Add(new Sprite { name = mask });

        // The character and the targets of the tools.
        Transform character = Make("Character", root).transform;
        view.clothes = Img("Clothes", character, 0, -330);
        view.newClothes = Img("NewClothes", character, 0, -330);
        view.hair = Img("Hair", character, 0, 250);
        view.wetHair = Img("WetHair", character, 0, 250);
        // Fully transparent but active, so show prints it with alpha=0; SweatDrops below is set up
        // the same way.
        view.wetHair.color = new Color(1f, 1f, 1f, 0f);
        view.hairTowel = Img("HairTowel", character, 0, 250).gameObject;
        // The towel on the hair is the only part of the character that starts inactive.
        view.hairTowel.SetActive(false);
        // HairCollider and Drop are tagged targets over the hair, with Drop 70 units higher.
        Collider("HairCollider", character, 0, 250, "HairCollider");
        Collider("Drop", character, 0, 320, "Drop");
        view.foamDrops = Make("FoamDrops", character, 0, 250);
        // Both drops sit at the FoamDrops origin, (0,250) on the character, at scale zero, each
        // with a tagged collider and an image.
        Collider("ShampooDrop", view.foamDrops.transform, 0, 0, "ShampooDrop").AddComponent<Image>().transform.localScale = Vector3.zero;
        Collider("ConditionerDrop", view.foamDrops.transform, 0, 0, "ConditionerDrop").AddComponent<Image>().transform.localScale = Vector3.zero;
        Collider("Face", character, 0, 0, "Face");
        view.maskingImage = Img("MaskingImage", character, 0, 0);
        // The masking image starts with masks[3], the soap-mask sprite.
        view.maskingImage.sprite = view.masks[3];
        Collider("MaskFace", character, 0, 0, "MaskFace");
        view.sweatDrops = Img("SweatDrops", character, 0, 30);
        view.sweatDrops.color = new Color(1f, 1f, 1f, 0f);
        // Three pimples: one at (0,170) and two at (∓150,-20). Each is a 30 by 30 collider with an
        // image, and all share the Pimple tag.
        float[,] pimples = { { 0, 170 }, { -150, -20 }, { 150, -20 } };
        for (int i = 0; i < 3; i++)
            Collider("Pimple" + (i + 1), character, pimples[i, 0], pimples[i, 1], "Pimple", 30, 30).AddComponent<Image>();
        view.extraEyeBrows = Make("ExtraEyeBrows", character, 0, 120);
        for (int i = 0; i < 2; i++)
        {
            // Two eyebrows at local x ∓80 under ExtraEyeBrows, so at (∓80,120) on the character.
            // Each is a 40 by 20 collider with an image and a Rigidbody2D.
            GameObject eyeBrow = Collider("EyeBrow" + (i + 1), view.extraEyeBrows.transform, i == 0 ? -80 : 80, 0, "EyeBrow", 40, 20);
            eyeBrow.AddComponent<Image>();
            eyeBrow.AddComponent<Rigidbody2D>();
        }
        view.cucumberPositionColliders = new List<BoxCollider2D>();
        for (int i = 0; i < 2; i++)
            view.cucumberPositionColliders.Add(Collider("EyePoint" + (i + 1), character, i == 0 ? -80 : 80, 60, "CucumberPoint", 40, 40).GetComponent<BoxCollider2D>());
        // A second list over the same two colliders, so both fruits aim at the same eye points.
        // Adding to one list leaves the other unchanged.
        view.strawberryPositionColliders = new List<BoxCollider2D>(view.cucumberPositionColliders);
        view.circles = Make("Circles", character, 0, -80);
        foreach (string circle in new[] { "CircleLeft", "CircleRight" })
        {
            GameObject go = Collider(circle, view.circles.transform, circle == "CircleLeft" ? -110 : 110, 0, circle);
            go.AddComponent<Image>();
            // Each circle, at x ∓110 on Circles (y -80), holds a CreamDrop at scale zero.
            Img("CreamDrop", go.transform, 0, 0).transform.localScale = Vector3.zero;
        }

        // The drops that the sponges leave land where the sponge touched the hair.
        view.shampooDropsParent = Make("ShampooDropsParent", root);
        view.conditionerDropsParent = Make("ConditionerDropsParent", root);
        // The drop prefabs go under the inactive templates, tagged ShampooDropClone and
        // ConditionerDropClone, apart from the tags of the drops on the hair.
        view.shampooDropPrefab = Collider("ShampooDropPrefab", templates, 0, 0, "ShampooDropClone");
        view.shampooDropPrefab.AddComponent<Image>();
        view.conditionerDropPrefab = Collider("ConditionerDropPrefab", templates, 0, 0, "ConditionerDropClone");
        view.conditionerDropPrefab.AddComponent<Image>();

        // The seven steps, one panel each; only the first is shown.
        view.grids = Make("Grids", root);
        // Seven panels, Step1 to Step7, under Grids; steps[i] is panel i+1 and is used by index
        // below.
        Transform[] steps = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            steps[i] = Make("Step" + (i + 1), view.grids.transform).transform;
            steps[i].gameObject.SetActive(i == 0);
        }
        // The sponge start point matches where both sponges are made, (-600,-150).
        view.spongeStartPoint = Point("SpongeStartPoint", root, -600, -150);
        view.spongeEndPoint = Point("SpongeEndPoint", root, -250, 250);

        // 1 hair wash with shampoo, 2 with conditioner.
        ApplicatorListener bottle = SpaTool(view, 1, "ShampooBottle", steps[0], -600, 150, "Shampoo", 0.75f, "Stream");
        // The bottle's collider starts disabled, and so does the sponge's listener. The commands'
        // Handler check gives nothing for a disabled listener, so press, move and release drive no
        // drag on the sponge until it is enabled.
        bottle.GetComponent<BoxCollider2D>().enabled = false;
        bottle.onEnterCollider.AddListener(view.OnEnterCollisionOfShampooBottle);
        ApplicatorListener sponge = Tool("SpongeShampoo", steps[0], -600, -150, "Sponge", null);
        sponge.enabled = false;
        sponge.onStayingCollider.AddListener(view.OnStayCollisionOfSpongeShampoo);
        view.spongeShampoo = sponge.gameObject;

        bottle = SpaTool(view, 3, "ConditionerBottle", steps[1], -600, 150, "HairFall", 0.75f, "Stream");
        bottle.GetComponent<BoxCollider2D>().enabled = false;
        bottle.onEnterCollider.AddListener(view.OnEnterCollisionOfConditionerBottle);
        sponge = Tool("SpongeConditioner", steps[1], -600, -150, "Sponge", null);
        sponge.enabled = false;
        sponge.onStayingCollider.AddListener(view.OnStayCollisionOfSpongeConditioner);
        view.spongeConditioner = sponge.gameObject;

        // 3 soap mask; the soap drags its dish to the front.
        ApplicatorListener soap = Tool("Soap", Make("SoapDish", steps[2], -600, 0).transform, 0, 0, "Soap", view.gridToolsSprites[9]);
        view.tools[9] = soap.gameObject;
        soap.onBeginDrag.AddListener(view.OnBeginDragOfSoap);
        soap.onEndDrag.AddListener(view.OnEndDragOfBrushesAndSoap);

        // 4 steam and towel.
        SpaTool(view, 17, "Steamer", steps[3], -600, 150, "Steam", 0.4f, "Steam").onEnterCollider.AddListener(view.ShowSweatDrops);
        SpaTool(view, 5, "Towel", steps[3], 600, 150, "Towel", 1f, null).onEnterCollider.AddListener(view.RemoveSweatDrops);

        // 5 eye masks: two cucumbers and two strawberries for the two eye points.
        view.cucumberPositions = new List<RectTransform>();
        view.strawberryPositions = new List<RectTransform>();
        // tools[10] and tools[11] hold the two containers of slices, not single slices.
        view.tools[10] = Make("Cucumbers", steps[4], -600, 0);
        view.tools[11] = Make("Strawberries", steps[4], 600, 0);
        for (int i = 0; i < 2; i++)
        {
            // Slices sit at local y ±100 in containers at (-600,0) and (600,0). Cucumbers
            // therefore rest at (-600,100) and (-600,-100), and strawberries at the same heights
            // on x 600: the same places as positions 1 and 2 below.
            ApplicatorListener cucumber = Tool("Cucumber" + (i + 1), view.tools[10].transform, 0, i == 0 ? 100 : -100, "Cucumber", view.gridToolsSprites[10]);
            cucumber.onEnterCollider.AddListener(view.OnCollisionOfCucumber);
            ApplicatorListener strawberry = Tool("Strawberry" + (i + 1), view.tools[11].transform, 0, i == 0 ? 100 : -100, "Strawberry", view.gridToolsSprites[11]);
            strawberry.onEnterCollider.AddListener(view.OnCollisionOfStrawberry);
        }
        // Positions 1 and 2 are where the slices rest, 3 and 4 where they leave to when the bar
        // is full (only the height is used).
        float[] heights = { 100, -100, -700, -700 };
        for (int i = 0; i < 4; i++)
            view.cucumberPositions.Add(Point("CucumberPosition" + (i + 1), root, -600, heights[i]));
        for (int i = 0; i < 4; i++)
            view.strawberryPositions.Add(Point("StrawberryPosition" + (i + 1), root, 600, heights[i]));
        // The bar starts at its start point, y 650, with nothing filled; the end point is 200
        // lower.
        view.progressBarStartPoint = Point("ProgressBarStartPoint", root, 0, 650);
        view.progressBarEndPoint = Point("ProgressBarEndPoint", root, 0, 450);
        view.progressBar = Img("ProgressBar", root, 0, 650).gameObject;
        view.progressBarFillValue = Img("ProgressBarFillValue", view.progressBar.transform, 0, 0);
        view.progressBarFillValue.fillAmount = 0f;

        // 6 face masks with three brushes, washed off with the shower.
        Transform brushes = Make("Brushes", steps[5], -600, 0).transform;
        // Begin handlers follow the order of colours. The three brushes stack at local y 150, 0
        // and -150 in Brushes at (-600,0), and all share one end handler with the soap.
        UnityAction[] brushBegins = { view.OnBeginDragOfGreenBrush, view.OnBeginDragOfOrangeBrush, view.OnBeginDragOfPinkBrush };
        string[] colours = { "Green", "Orange", "Pink" };
        for (int i = 0; i < 3; i++)
        {
            ApplicatorListener brush = Tool(colours[i] + "Brush", brushes, 0, 150 - 150 * i, colours[i] + "Brush", null);
            brush.onBeginDrag.AddListener(brushBegins[i]);
            brush.onEndDrag.AddListener(view.OnEndDragOfBrushesAndSoap);
        }
        // The mask shower takes id 12 (mask-shower) and the same stay handler as the hair-wash
        // shower further down. Both objects are named Shower and are told apart by their parents.
        SpaTool(view, 12, "Shower", steps[5], 600, 150, "Shower", 0.75f, "Stream").onStayingCollider.AddListener(view.OnStayCollisionOfShower);

        // 7 pimples, eyebrows, cream and the mirror.
        SpaTool(view, 8, "PimpleRemover", steps[6], -600, 150, "PimpleRemover", 1f, null);
        // The plucker, scaled 0.8, sits 200 below the pimple remover on the left.
        SpaTool(view, 15, "Plucker", steps[6], -600, -50, "Plucker", 0.8f, null).onEnterCollider.AddListener(view.OnEnterCollisionOfPlucker);
        // Entering a collider calls the left-circle handler, and staying in one calls the
        // right-circle handler.
        ApplicatorListener cream = SpaTool(view, 7, "Cream", steps[6], 600, 150, "Cream", 1f, null);
        cream.onEnterCollider.AddListener(view.OnCollisionOfCreamWithLeftCircle);
        cream.onStayingCollider.AddListener(view.OnCollisionOfCreamWithRightCircle);
        // Untagged and made by Tool, not SpaTool, so no handler is added to its events and show
        // prints no tag. tools[14] is set by hand.
        ApplicatorListener mirror = Tool("Mirror", steps[6], 600, -50, "Untagged", view.gridToolsSprites[14]);
        view.tools[14] = mirror.gameObject;

        // The shower of the hair wash, outside the panels.
        SpaTool(view, 6, "Shower", root, 600, -350, "Shower", 0.75f, "Stream").onStayingCollider.AddListener(view.OnStayCollisionOfShower);

        // Left and right buttons sit at x ∓800; Next starts inactive above the right one.
        view.leftButton = Btn("LeftButton", root, -800, -450, view.OnLeftButtonClicked).gameObject;
        view.rightButton = Btn("RightButton", root, 800, -450, view.OnRightButtonClicked).gameObject;
        view.nextButton = Btn("NextButton", root, 800, -300, view.OnNextButtonClicked).gameObject;
        view.nextButton.SetActive(false);

        // A child camera carrying the MaskCamera script; the view keeps both the object and the
        // script.
        view.maskCamera = Make("MaskCamera", root);
        view.maskCamera.AddComponent<Camera>();
        view.maskCameraScript = view.maskCamera.AddComponent<MaskCamera>();

        // The clothes popup: six outfits and a cross; it grows in when the spa opens.
        view.clothesPopUp = Make("ClothesPopUp", root);
        // Hidden by scale zero while still active, like the quit popup, so click still reaches its
        // buttons.
        view.clothesPopUp.transform.localScale = Vector3.zero;
        Transform window = Img("Window", view.clothesPopUp.transform, 0, 0).transform;
        Transform outfits = Make("Outfits", window).transform;
        for (int i = 0; i < 6; i++)
            Btn("Outfit" + (i + 1), outfits, -375 + 150 * i, -50, view.OnClothesClicked, i);
        Btn("Cross", window, 350, 250, view.OnCrossButtonClicked);

        return view.gameObject;
    }

    /// <summary>An object with a box collider and a tag, a target of the spa's tools.</summary>
    static GameObject Collider(string name, Transform parent, float x, float y, string tag, float width = 100, float height = 100)
    {
        // The box is width by height, 100 by 100 unless given.
        GameObject go = Make(name, parent, x, y);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>A draggable tool: image, box collider and an ApplicatorListener with its five
    /// events, as the inspector keeps them.</summary>
    static ApplicatorListener Tool(string name, Transform parent, float x, float y, string tag, Sprite sprite)
    {
        GameObject go = Collider(name, parent, x, y, tag);
        go.AddComponent<Image>().sprite = sprite;
        ApplicatorListener listener = go.AddComponent<ApplicatorListener>();
        // All five events are created here, even the unused ones, so AddListener on any of them
        // has an event to add to.
        listener.onBeginDrag = new Button.ButtonClickedEvent();
        listener.onEndDrag = new Button.ButtonClickedEvent();
        listener.onEnterCollider = new Button.ButtonClickedEvent();
        listener.onExitCollider = new Button.ButtonClickedEvent();
        listener.onStayingCollider = new Button.ButtonClickedEvent();
        return listener;
    }

    /// <summary>The tool tools[id], which swaps its sprite and size through OnBegin/OnEndDragOfTools;
    /// the bottles, showers and steamer have a hidden child that the drag shows.</summary>
    static ApplicatorListener SpaTool(SpaView view, int id, string name, Transform parent, float x, float y, string tag, float scale, string stream)
    {
        // Order matters: scaling the tool also scales its stream child, which sits 80 units below
        // in local units, so a 0.75 bottle's stream ends up 60 units below it. The begin and end
        // listeners get the id, and tools[id] is overwritten; an id outside 0..17 throws from the
        // list indexer.
        ApplicatorListener tool = Tool(name, parent, x, y, tag, view.gridToolsSprites[id]);
        tool.transform.localScale = new Vector3(scale, scale, scale);
        if (stream != null) Make(stream, tool.transform, 0, -80).SetActive(false);
        tool.onBeginDrag.AddListener(view.OnBeginDragOfTools, id);
        tool.onEndDrag.AddListener(view.OnEndDragOfTools, id);
        view.tools[id] = tool.gameObject;
        return tool;
    }

    static GameObject BuildMakeUp(Transform templates)
    {
        MakeUpView view = Screen<MakeUpView>("MakeUp", templates);
        Transform root = view.transform;

        // The character: 0 clothes, 1 earring, 2 eye lens, 3 eyelash, 4 the face targets, 5 hair, 6 crown.
        view.makeUpParent = Make("MakeUpParent", root);
        Transform face = view.makeUpParent.transform;
        view.clothes = Img("Clothes", face, 0, -250);
        view.earRing = Img("EarRing", face, 0, 150);
        view.eyeLens = Img("EyeLens", face, 0, 250);
        view.eyeLash = Img("EyeLash", face, 0, 300);
        // Face holds three collider targets, each tagged with its own name: Lips at y 100,
        // CheekShade at 210 and EyeShade at 320.
        Transform targets = Make("Face", face).transform;
        string[] targetTags = { "Lips", "CheekShade", "EyeShade" };
        float[] targetY = { 100, 210, 320 };
        for (int i = 0; i < 3; i++)
        {
            GameObject target = Make(targetTags[i], targets, 0, targetY[i]);
            target.tag = targetTags[i];
            target.AddComponent<BoxCollider2D>();
        }
        view.hair = Img("Hair", face, 0, 350);
        view.crown = Img("Crown", face, 0, 480);

        // Eight tabs on the left over eight panels on the right, all panels hidden until a tab opens one.
        string[] tabs = { "EarRing", "CheekShade", "EyeLash", "EyeLens", "Hair", "EyeShade", "Lips", "Crown" };
        Transform mainGrid = Make("MainGrid", root).transform;
        for (int i = 0; i < tabs.Length; i++)
            Btn(tabs[i] + "Tab", mainGrid, -850, 420 - 120 * i, view.OnMainGridButtonClicked, i);
        view.grids = Make("Grids", root);
        Transform grids = view.grids.transform;
        // EarRing, EyeLash, EyeLens, Hair and Crown get pick buttons. Cheek shade and eye shade
        // get brush panels, which the view keeps.
        PickButtons(Make("EarRingGrid", grids, 650, 0).transform, "EarRing", 16, view.OnEarRingGridClicked);
        view.cheekShadeGrid = BrushGrid("CheekShadeGrid", grids, "CheekShadeBrush", view.OnBeginDragOfCheekShade, view.OnEndDragOfCheekShadeBrush);
        PickButtons(Make("EyeLashGrid", grids, 650, 0).transform, "EyeLash", 15, view.OnEyeLashGridClicked);
        PickButtons(Make("EyeLensGrid", grids, 650, 0).transform, "EyeLens", 15, view.OnEyeLensGridClicked);
        PickButtons(Make("HairGrid", grids, 650, 0).transform, "Hair", 12, view.OnHairGridClicked);
        view.eyeShadeGrid = BrushGrid("EyeShadeGrid", grids, "EyeShadeBrush", view.OnBeginDragOfEyeShade, view.OnEndDragOfEyeShadeBrush);
        GameObject lips = Make("LipsGrid", grids, 650, 0);
        Transform lipsticks = Make("Content", Make("ScrollView", lips.transform).transform).transform;
        for (int i = 0; i < 17; i++)
            MakeUpTool("Lipstick" + (i + 1), lipsticks, -150 + 150 * (i % 3), 420 - 140 * (i / 3), "Lipstick", view.OnBeginDragOfLipStick, null);
        PickButtons(Make("CrownGrid", grids, 650, 0).transform, "Crown", 9, view.OnCrownGridClicked);
        // All eight panels are built active and then hidden. Their contents keep their own active
        // flags and become active in the hierarchy as soon as their panel is.
        for (int i = 0; i < grids.childCount; i++) grids.GetChild(i).gameObject.SetActive(false);

        view.nextButton = Btn("NextButton", root, 650, -480, view.OnNextButtonClicked).gameObject;
        view.nextButton.SetActive(false);
        view.hand = Img("Hand", root, -720, 400).gameObject;
        view.handEndPoint = Point("HandEndPoint", root, -800, 420);
        return view.gameObject;
    }

    static GameObject BuildDressUp(Transform templates)
    {
        DressUpView view = Screen<DressUpView>("DressUp", templates);
        Transform root = view.transform;

        view.changeBackground = Img("ChangeBackground", root, 0, 0).gameObject;
        view.changeBackground.SetActive(false);

        // The character walks in from the left; the copied make-up goes into its MakeUpParent. The
        // items' end points sit on the character, so they follow it when a tab moves it.
        Button character = Btn("Character", root, -1400, 0, view.OnCharacterClicked);
        character.enabled = false;
        view.character = character.gameObject;
        Transform body = character.transform;
        view.makeUpParent = Make("MakeUpParent", body);
        view.shoes = Img("Shoes", body, 0, -450);
        view.dress = Img("Dress", body, 0, -200);
        view.necklace = Img("Necklace", body, 0, 80);
        view.bracelet = Img("Bracelet", body, -130, -150);
        view.bag = Img("Bag", body, 150, -200);
        // Each end point repeats the local position of its item; for example, DressEndPoint and
        // Dress are both at (0,-200). The hair and crown end points also match the Hair and Crown
        // positions in MakeUp's MakeUpParent.
        view.dressEndPoint = Point("DressEndPoint", body, 0, -200);
        view.necklaceEndPoint = Point("NecklaceEndPoint", body, 0, 80);
        view.shoeEndPoint = Point("ShoeEndPoint", body, 0, -450);
        view.hairEndPoint = Point("HairEndPoint", body, 0, 350);
        view.bagEndPoint = Point("BagEndPoint", body, 150, -200);
        view.crownEndPoint = Point("CrownEndPoint", body, 0, 480);
        view.braceletEndPoint = Point("BraceletEndPoint", body, -130, -150);

        // Seven tabs wait off the right edge and slide in to MainGridEndPoint's x.
        string[] tabs = { "Dress", "Necklace", "Shoes", "Hair", "Bag", "Crown", "Bracelet" };
        view.mainGrid = Make("MainGrid", root);
        for (int i = 0; i < tabs.Length; i++)
            Btn(tabs[i] + "Tab", view.mainGrid.transform, 1150, 390 - 130 * i, view.OnMainGridButtonClicked, i);
        view.grids = Make("Grids", root);
        Transform grids = view.grids.transform;
        // PickButtons returns the panel itself, so each field holds a panel, not a button.
        view.dressGridContentObjects = PickButtons(Make("DressGridContentObjects", grids, 500, 0).transform, "Dress", 20, view.OnDressGridClicked);
        view.necklaceGridContentObjects = PickButtons(Make("NecklaceGridContentObjects", grids, 500, 0).transform, "Necklace", 13, view.OnNecklaceGridClicked);
        view.shoeGridContentObjects = PickButtons(Make("ShoeGridContentObjects", grids, 500, 0).transform, "Shoes", 11, view.OnShoesGridClicked);
        view.hairGridContentObjects = PickButtons(Make("HairGridContentObjects", grids, 500, 0).transform, "Hair", 12, view.OnHairGridClicked);
        view.bagGridContentObjects = PickButtons(Make("BagGridContentObjects", grids, 500, 0).transform, "Bag", 14, view.OnBagGridClicked);
        view.crownGridContentObjects = PickButtons(Make("CrownGridContentObjects", grids, 500, 0).transform, "Crown", 14, view.OnCrownGridClicked);
        view.braceletGridContentObjects = PickButtons(Make("BraceletGridContentObjects", grids, 500, 0).transform, "Bracelet", 15, view.OnBraceletGridClicked);
        // The seven panels are hidden once filled.
        for (int i = 0; i < grids.childCount; i++) grids.GetChild(i).gameObject.SetActive(false);

        view.replaceImage = Img("ReplaceImage", root, 0, 0).gameObject;
        // A full-screen image hidden by scale zero.
        view.replaceImage.transform.localScale = Vector3.zero;

        view.nextButton = Btn("NextButton", root, 850, -500, view.OnNextButtonClicked).gameObject;
        view.backgroundButton = Btn("BackgroundButton", root, -800, -450, view.OnBackgroundButtonClicked).gameObject;
        view.cameraButton = Btn("CameraButton", root, 800, -450, view.OnCameraButtonClicked).gameObject;
        view.frame = Img("Frame", root, 0, 0).gameObject;
        view.frame.transform.localScale = Vector3.zero;
        view.flash = Img("Flash", root, 0, 0).gameObject;
        view.whiteScreen = Img("WhiteScreen", root, 0, 0);
        view.whiteScreen.color = new Color(1f, 1f, 1f, 0f);
        // These six start inactive; the white screen is also fully transparent.
        foreach (GameObject hidden in new[] { view.nextButton, view.backgroundButton, view.cameraButton, view.frame, view.flash, view.whiteScreen.gameObject })
            hidden.SetActive(false);

        view.pointsPopUp = Img("PointsPopUp", root, 0, 0).gameObject;
        Transform popUp = view.pointsPopUp.transform;
        // Inside the popup: an empty progress bar, the points text above it, and two result images
        // at scale zero sharing one place, (0,-50).
        view.progressBar = Img("ProgressBar", popUp, 0, 100);
        view.progressBar.fillAmount = 0f;
        view.pointsText = Make("PointsText", popUp, 0, 200).AddComponent<Text>();
        view.wellDone = Img("WellDone", popUp, 0, -50).gameObject;
        view.wellDone.transform.localScale = Vector3.zero;
        view.tryAgain = Img("TryAgain", popUp, 0, -50).gameObject;
        view.tryAgain.transform.localScale = Vector3.zero;
        view.particles = Make("Particles", popUp);
        // Particles is deactivated on its own, so activating the popup alone leaves it hidden. The
        // popup itself is deactivated last, after its children are set up.
        view.particles.SetActive(false);
        view.pointsPopUp.SetActive(false);

        view.homeButton = Btn("HomeButton", root, -300, -350, view.OnHomeButtonClicked).gameObject;
        view.moreGamesButton = Btn("MoreGamesButton", root, 0, -350, view.OnMoreGamesButtonClicked).gameObject;
        view.rateUsButton = Btn("RateUsButton", root, 300, -350, null).gameObject;
        // Home, more games and rate us start inactive; rate us has no handler.
        foreach (GameObject hidden in new[] { view.homeButton, view.moreGamesButton, view.rateUsButton })
            hidden.SetActive(false);

        // The x of MainGridEndPoint, 850, is where the tabs slide to from 1150.
        view.mainGridEndPoint = Point("MainGridEndPoint", root, 850, 0);
        // The character's end point and main point coincide at (-150,0). The per-tab positions
        // shift it; for example, y -350 for hair and -450 for the crown.
        view.characterEndPoint = Point("CharacterEndPoint", root, -150, 0);
        view.mainCharacterPoint = Point("MainCharacterPoint", root, -150, 0);
        view.characterPositionForDress = Point("CharacterPositionForDress", root, -150, 100);
        view.characterPositionForNecklace = Point("CharacterPositionForNecklace", root, -150, -250);
        view.characterPositionForHair = Point("CharacterPositionForHair", root, -150, -350);
        view.characterPositionForBag = Point("CharacterPositionForBag", root, -250, 50);
        view.characterPositionForCrown = Point("CharacterPositionForCrown", root, -150, -450);
        view.characterPositionForBracelet = Point("CharacterPositionForBracelet", root, -50, 100);
        return view.gameObject;
    }

    /// <summary>Buttons named prefix1..prefixN in rows of three, the i-th calling handler(i).</summary>
    static GameObject PickButtons(Transform panel, string prefix, int count, UnityAction<int> handler)
    {
        // Buttons are laid out in rows of three, 150 apart across and 140 apart down from y 420; i
        // = 4 gives column 1, row 1, so (0,280). Button i is named prefix plus (i+1) but passes i,
        // so EarRing1 calls handler(0).
        for (int i = 0; i < count; i++)
            Btn(prefix + (i + 1), panel, -150 + 150 * (i % 3), 420 - 140 * (i / 3), handler, i);
        return panel.gameObject;
    }

    /// <summary>A brush panel: ScrollView / Content / Slot1..10, each slot holding one brush.</summary>
    static GameObject BrushGrid(string name, Transform grids, string tag, UnityAction onBeginDrag, UnityAction onEndDrag)
    {
        GameObject grid = Make(name, grids, 650, 0);
        Transform content = Make("Content", Make("ScrollView", grid.transform).transform).transform;
        // Ten slots on the same layout as PickButtons. Each brush sits at its slot's origin and
        // uses tag both as its name prefix and as its object tag.
        for (int i = 0; i < 10; i++)
            MakeUpTool(tag + (i + 1), Make("Slot" + (i + 1), content, -150 + 150 * (i % 3), 420 - 140 * (i / 3)).transform, 0, 0, tag, onBeginDrag, onEndDrag);
        return grid;
    }

    /// <summary>A draggable make-up tool that fires its begin and, if given, end handlers.</summary>
    static void MakeUpTool(string name, Transform parent, float x, float y, string tag, UnityAction onBeginDrag, UnityAction onEndDrag)
    {
        // The sprite is left null; the end handler is optional, and lipsticks pass none.
        ApplicatorListener listener = Tool(name, parent, x, y, tag, null);
        listener.onBeginDrag.AddListener(onBeginDrag);
        if (onEndDrag != null) listener.onEndDrag.AddListener(onEndDrag);
    }

    // Helpers for the objects of the screens.

    static T Screen<T>(string name, Transform templates) where T : Behaviour, new()
    {
        GameObject root = Make(name, templates);
        // A Canvas is added to the root unless T is Canvas itself, which the next line adds.
        if (typeof(T) != typeof(Canvas)) root.AddComponent<Canvas>();
        return root.AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // With false as the second argument, the object is placed in the parent's local space; a
        // null parent leaves it a root. The local position is then set in both cases.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static RectTransform Point(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y).transform;
    }

    static Image Img(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y).AddComponent<Image>();
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction handler)
    {
        // A button is an Image with a Button on the same object; a null handler leaves onClick
        // empty.
        Button button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        if (handler != null) button.onClick.AddListener(handler);
        return button;
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction<int> handler, int argument)
    {
        Button button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        // The handler is registered together with its fixed argument.
        button.onClick.AddListener(handler, argument);
        return button;
    }
}
