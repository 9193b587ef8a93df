/*
 * The make-up and dress-up screen templates: the objects MakeUpView and DressUpView use, named after
 * their fields. MakeUp's MakeUpParent sits at the screen's origin, so the copy that its Next makes
 * (a root-level object at that world position) lands on DressUp's MakeUpParent when DressUpView
 * re-parents it keeping its local position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class SceneBuilder
{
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
        view.dressGridContentObjects = PickButtons(Make("DressGridContentObjects", grids, 500, 0).transform, "Dress", 20, view.OnDressGridClicked);
        view.necklaceGridContentObjects = PickButtons(Make("NecklaceGridContentObjects", grids, 500, 0).transform, "Necklace", 13, view.OnNecklaceGridClicked);
        view.shoeGridContentObjects = PickButtons(Make("ShoeGridContentObjects", grids, 500, 0).transform, "Shoes", 11, view.OnShoesGridClicked);
        view.hairGridContentObjects = PickButtons(Make("HairGridContentObjects", grids, 500, 0).transform, "Hair", 12, view.OnHairGridClicked);
        view.bagGridContentObjects = PickButtons(Make("BagGridContentObjects", grids, 500, 0).transform, "Bag", 14, view.OnBagGridClicked);
        view.crownGridContentObjects = PickButtons(Make("CrownGridContentObjects", grids, 500, 0).transform, "Crown", 14, view.OnCrownGridClicked);
        view.braceletGridContentObjects = PickButtons(Make("BraceletGridContentObjects", grids, 500, 0).transform, "Bracelet", 15, view.OnBraceletGridClicked);
        for (int i = 0; i < grids.childCount; i++) grids.GetChild(i).gameObject.SetActive(false);

        view.replaceImage = Img("ReplaceImage", root, 0, 0).gameObject;
        view.replaceImage.transform.localScale = Vector3.zero;

        view.nextButton = Btn("NextButton", root, 850, -500, view.OnNextButtonClicked).gameObject;
        view.backgroundButton = Btn("BackgroundButton", root, -800, -450, view.OnBackgroundButtonClicked).gameObject;
        view.cameraButton = Btn("CameraButton", root, 800, -450, view.OnCameraButtonClicked).gameObject;
        view.frame = Img("Frame", root, 0, 0).gameObject;
        view.frame.transform.localScale = Vector3.zero;
        view.flash = Img("Flash", root, 0, 0).gameObject;
        view.whiteScreen = Img("WhiteScreen", root, 0, 0);
        view.whiteScreen.color = new Color(1f, 1f, 1f, 0f);
        foreach (GameObject hidden in new[] { view.nextButton, view.backgroundButton, view.cameraButton, view.frame, view.flash, view.whiteScreen.gameObject })
            hidden.SetActive(false);

        view.pointsPopUp = Img("PointsPopUp", root, 0, 0).gameObject;
        Transform popUp = view.pointsPopUp.transform;
        view.progressBar = Img("ProgressBar", popUp, 0, 100);
        view.progressBar.fillAmount = 0f;
        view.pointsText = Make("PointsText", popUp, 0, 200).AddComponent<Text>();
        view.wellDone = Img("WellDone", popUp, 0, -50).gameObject;
        view.wellDone.transform.localScale = Vector3.zero;
        view.tryAgain = Img("TryAgain", popUp, 0, -50).gameObject;
        view.tryAgain.transform.localScale = Vector3.zero;
        view.particles = Make("Particles", popUp);
        view.particles.SetActive(false);
        view.pointsPopUp.SetActive(false);

        view.homeButton = Btn("HomeButton", root, -300, -350, view.OnHomeButtonClicked).gameObject;
        view.moreGamesButton = Btn("MoreGamesButton", root, 0, -350, view.OnMoreGamesButtonClicked).gameObject;
        view.rateUsButton = Btn("RateUsButton", root, 300, -350, null).gameObject;
        foreach (GameObject hidden in new[] { view.homeButton, view.moreGamesButton, view.rateUsButton })
            hidden.SetActive(false);

        view.mainGridEndPoint = Point("MainGridEndPoint", root, 850, 0);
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
        for (int i = 0; i < count; i++)
            Btn(prefix + (i + 1), panel, -150 + 150 * (i % 3), 420 - 140 * (i / 3), handler, i);
        return panel.gameObject;
    }

    /// <summary>A brush panel: ScrollView / Content / Slot1..10, each slot holding one brush.</summary>
    static GameObject BrushGrid(string name, Transform grids, string tag, UnityAction onBeginDrag, UnityAction onEndDrag)
    {
        GameObject grid = Make(name, grids, 650, 0);
        Transform content = Make("Content", Make("ScrollView", grid.transform).transform).transform;
        for (int i = 0; i < 10; i++)
            MakeUpTool(tag + (i + 1), Make("Slot" + (i + 1), content, -150 + 150 * (i % 3), 420 - 140 * (i / 3)).transform, 0, 0, tag, onBeginDrag, onEndDrag);
        return grid;
    }

    /// <summary>A draggable make-up tool: an image with a 100 x 100 box and an ApplicatorListener.</summary>
    static void MakeUpTool(string name, Transform parent, float x, float y, string tag, UnityAction onBeginDrag, UnityAction onEndDrag)
    {
        GameObject tool = Img(name, parent, x, y).gameObject;
        tool.tag = tag;
        tool.AddComponent<BoxCollider2D>();
        ApplicatorListener listener = tool.AddComponent<ApplicatorListener>();
        listener.onBeginDrag = new Button.ButtonClickedEvent();
        listener.onBeginDrag.AddListener(onBeginDrag);
        if (onEndDrag == null) return;
        listener.onEndDrag = new Button.ButtonClickedEvent();
        listener.onEndDrag.AddListener(onEndDrag);
    }
}
