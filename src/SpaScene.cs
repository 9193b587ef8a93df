/*
 * The spa screen: seven step panels of tools, the character with the colliders the tools look
 * for, the clothes popup, the progress bar of the eye masks and the mask camera. Tools rest at
 * the sides of the screen, away from the character, so that nothing touches until a drag brings
 * it there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class SceneBuilder
{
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
        view.wetHair.color = new Color(1f, 1f, 1f, 0f);
        view.hairTowel = Img("HairTowel", character, 0, 250).gameObject;
        view.hairTowel.SetActive(false);
        Collider("HairCollider", character, 0, 250, "HairCollider");
        Collider("Drop", character, 0, 320, "Drop");
        view.foamDrops = Make("FoamDrops", character, 0, 250);
        Collider("ShampooDrop", view.foamDrops.transform, 0, 0, "ShampooDrop").AddComponent<Image>().transform.localScale = Vector3.zero;
        Collider("ConditionerDrop", view.foamDrops.transform, 0, 0, "ConditionerDrop").AddComponent<Image>().transform.localScale = Vector3.zero;
        Collider("Face", character, 0, 0, "Face");
        view.maskingImage = Img("MaskingImage", character, 0, 0);
        view.maskingImage.sprite = view.masks[3];
        Collider("MaskFace", character, 0, 0, "MaskFace");
        view.sweatDrops = Img("SweatDrops", character, 0, 30);
        view.sweatDrops.color = new Color(1f, 1f, 1f, 0f);
        float[,] pimples = { { 0, 170 }, { -150, -20 }, { 150, -20 } };
        for (int i = 0; i < 3; i++)
            Collider("Pimple" + (i + 1), character, pimples[i, 0], pimples[i, 1], "Pimple", 30, 30).AddComponent<Image>();
        view.extraEyeBrows = Make("ExtraEyeBrows", character, 0, 120);
        for (int i = 0; i < 2; i++)
        {
            GameObject eyeBrow = Collider("EyeBrow" + (i + 1), view.extraEyeBrows.transform, i == 0 ? -80 : 80, 0, "EyeBrow", 40, 20);
            eyeBrow.AddComponent<Image>();
            eyeBrow.AddComponent<Rigidbody2D>();
        }
        view.cucumberPositionColliders = new List<BoxCollider2D>();
        for (int i = 0; i < 2; i++)
            view.cucumberPositionColliders.Add(Collider("EyePoint" + (i + 1), character, i == 0 ? -80 : 80, 60, "CucumberPoint", 40, 40).GetComponent<BoxCollider2D>());
        view.strawberryPositionColliders = new List<BoxCollider2D>(view.cucumberPositionColliders);
        view.circles = Make("Circles", character, 0, -80);
        foreach (string circle in new[] { "CircleLeft", "CircleRight" })
        {
            GameObject go = Collider(circle, view.circles.transform, circle == "CircleLeft" ? -110 : 110, 0, circle);
            go.AddComponent<Image>();
            Img("CreamDrop", go.transform, 0, 0).transform.localScale = Vector3.zero;
        }

        // The drops that the sponges leave land where the sponge touched the hair.
        view.shampooDropsParent = Make("ShampooDropsParent", root);
        view.conditionerDropsParent = Make("ConditionerDropsParent", root);
        view.shampooDropPrefab = Collider("ShampooDropPrefab", templates, 0, 0, "ShampooDropClone");
        view.shampooDropPrefab.AddComponent<Image>();
        view.conditionerDropPrefab = Collider("ConditionerDropPrefab", templates, 0, 0, "ConditionerDropClone");
        view.conditionerDropPrefab.AddComponent<Image>();

        // The seven steps, one panel each; only the first is shown.
        view.grids = Make("Grids", root);
        Transform[] steps = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            steps[i] = Make("Step" + (i + 1), view.grids.transform).transform;
            steps[i].gameObject.SetActive(i == 0);
        }
        view.spongeStartPoint = Point("SpongeStartPoint", root, -600, -150);
        view.spongeEndPoint = Point("SpongeEndPoint", root, -250, 250);

        // 1 hair wash with shampoo, 2 with conditioner.
        ApplicatorListener bottle = SpaTool(view, 1, "ShampooBottle", steps[0], -600, 150, "Shampoo", 0.75f, "Stream");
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
        view.tools[10] = Make("Cucumbers", steps[4], -600, 0);
        view.tools[11] = Make("Strawberries", steps[4], 600, 0);
        for (int i = 0; i < 2; i++)
        {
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
        view.progressBarStartPoint = Point("ProgressBarStartPoint", root, 0, 650);
        view.progressBarEndPoint = Point("ProgressBarEndPoint", root, 0, 450);
        view.progressBar = Img("ProgressBar", root, 0, 650).gameObject;
        view.progressBarFillValue = Img("ProgressBarFillValue", view.progressBar.transform, 0, 0);
        view.progressBarFillValue.fillAmount = 0f;

        // 6 face masks with three brushes, washed off with the shower.
        Transform brushes = Make("Brushes", steps[5], -600, 0).transform;
        UnityAction[] brushBegins = { view.OnBeginDragOfGreenBrush, view.OnBeginDragOfOrangeBrush, view.OnBeginDragOfPinkBrush };
        string[] colours = { "Green", "Orange", "Pink" };
        for (int i = 0; i < 3; i++)
        {
            ApplicatorListener brush = Tool(colours[i] + "Brush", brushes, 0, 150 - 150 * i, colours[i] + "Brush", null);
            brush.onBeginDrag.AddListener(brushBegins[i]);
            brush.onEndDrag.AddListener(view.OnEndDragOfBrushesAndSoap);
        }
        SpaTool(view, 12, "Shower", steps[5], 600, 150, "Shower", 0.75f, "Stream").onStayingCollider.AddListener(view.OnStayCollisionOfShower);

        // 7 pimples, eyebrows, cream and the mirror.
        SpaTool(view, 8, "PimpleRemover", steps[6], -600, 150, "PimpleRemover", 1f, null);
        SpaTool(view, 15, "Plucker", steps[6], -600, -50, "Plucker", 0.8f, null).onEnterCollider.AddListener(view.OnEnterCollisionOfPlucker);
        ApplicatorListener cream = SpaTool(view, 7, "Cream", steps[6], 600, 150, "Cream", 1f, null);
        cream.onEnterCollider.AddListener(view.OnCollisionOfCreamWithLeftCircle);
        cream.onStayingCollider.AddListener(view.OnCollisionOfCreamWithRightCircle);
        ApplicatorListener mirror = Tool("Mirror", steps[6], 600, -50, "Untagged", view.gridToolsSprites[14]);
        view.tools[14] = mirror.gameObject;

        // The shower of the hair wash, outside the panels.
        SpaTool(view, 6, "Shower", root, 600, -350, "Shower", 0.75f, "Stream").onStayingCollider.AddListener(view.OnStayCollisionOfShower);

        view.leftButton = Btn("LeftButton", root, -800, -450, view.OnLeftButtonClicked).gameObject;
        view.rightButton = Btn("RightButton", root, 800, -450, view.OnRightButtonClicked).gameObject;
        view.nextButton = Btn("NextButton", root, 800, -300, view.OnNextButtonClicked).gameObject;
        view.nextButton.SetActive(false);

        view.maskCamera = Make("MaskCamera", root);
        view.maskCamera.AddComponent<Camera>();
        view.maskCameraScript = view.maskCamera.AddComponent<MaskCamera>();

        // The clothes popup: six outfits and a cross; it grows in when the spa opens.
        view.clothesPopUp = Make("ClothesPopUp", root);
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
        ApplicatorListener tool = Tool(name, parent, x, y, tag, view.gridToolsSprites[id]);
        tool.transform.localScale = new Vector3(scale, scale, scale);
        if (stream != null) Make(stream, tool.transform, 0, -80).SetActive(false);
        tool.onBeginDrag.AddListener(view.OnBeginDragOfTools, id);
        tool.onEndDrag.AddListener(view.OnEndDragOfTools, id);
        view.tools[id] = tool.gameObject;
        return tool;
    }
}
