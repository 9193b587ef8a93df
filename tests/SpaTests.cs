/*
 * Plays the spa screen through Play from the main menu with the third character, and checks the
 * printed output together with some GameManager drop limits and the mask camera's fields.
 * Spa(step) reaches a step by clicking RightButton from step 1; Line takes the object's own first
 * printed line from show; Count counts the printed lines that contain a text. Wash runs the
 * bottle, sponge and shower sequence shared by the shampoo and conditioner steps, reading the
 * matching GameManager drop limit through a delegate.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The spa screen played from the start through the typed commands.</summary>
public class SpaTests
{
    /// <summary>
    /// Prefix for tool paths, e.g. Tools + "Step1/ShampooBottle" gives
    /// Spa/Grids/Step1/ShampooBottle.
    /// </summary>
    const string Tools = "Spa/Grids/";

    /// <summary>A run that has reached the spa with the third character, its popup grown in, on
    /// the given step (1 to 7).</summary>
    static Play Spa(int step = 1)
    {
        Play play = new Play();
        // The 2 s after the character click is past the 1.65 s at which the arrival test finds the
        // popup full size.
        play.Do("wait 0.1", "click MainMenu/PlayButton", "wait 1", "click Selection/Characters/Character3", "wait 2");
        // Makes step - 1 clicks, so Spa(3) clicks twice to go from step 1 to step 3.
        for (int i = 1; i < step; i++) play.Do("click Spa/RightButton");
        return play;
    }

    /// <summary>The line that `show` prints for the object itself.</summary>
    static string Line(Play play, string path)
    {
        // Trim drops the indent; for a path that prints nothing this gives "".
        return play.Do("show " + path).Split('\n')[0].Trim();
    }

    static int Count(string printed, string text)
    {
        // Counts lines rather than occurrences, so a line holding the text twice counts once.
        return printed.Split('\n').Count(l => l.Contains(text));
    }

    [Fact]
    public void ArrivalShowsTheChosenCharactersArtGrowsThePopupAndShowsTheAd()
    {
        Play play = new Play();
        string printed = play.Do("wait 0.1", "click MainMenu/PlayButton", "wait 1", "click Selection/Characters/Character3", "wait 1.05");
        // 1.05 s after the selection there is no ad yet, and the popup is still at scale 0.
        Assert.DoesNotContain("[ad]", printed);
        Assert.Equal("ClothesPopUp scale=0 at (0,0)", Line(play, "Spa/ClothesPopUp"));
        string character = play.Do("show Spa/Character");
        Assert.Contains("Clothes sprite=cloth at", character);
        Assert.Contains("Hair sprite=hair at", character);
        // The wet hair overlay starts fully transparent.
        Assert.Contains("WetHair sprite=hair_wet alpha=0 at", character);
        // On the spa the selected character's image is the wet hair; on make-up it is the dry one.
        Assert.Equal("SpaView/Character3/hair_wet", GameManager.instance.selectedCharacter.getInGameImageName());

        printed = play.Do("wait 0.6");
        Assert.Contains("[ad] interstitial Main", printed);
        // By 1.65 s the Main interstitial has shown and the popup is full size, since scale 1 is
        // not printed.
        Assert.Equal("ClothesPopUp at (0,0)", Line(play, "Spa/ClothesPopUp"));
    }

    [Fact]
    public void AnOutfitReplacesTheClothesAndTheCrossClosesThePopup()
    {
        Play play = Spa();
        Assert.Contains("[sound] buttonClick", play.Do("click Spa/ClothesPopUp/Window/Outfits/Outfit3"));
        string character = play.Do("show Spa/Character");
        Assert.Contains("NewClothes sprite=cloth_3 at", character);
        // The two leading spaces keep NewClothes from matching, so this checks that the old
        // clothes line alone is gone.
        Assert.DoesNotContain("  Clothes", character);

        play.Do("click Spa/ClothesPopUp/Window/Cross", "wait 0.3");
        string popup = play.Do("show Spa/ClothesPopUp");
        Assert.StartsWith("ClothesPopUp scale=0 at", popup);
        // After the cross and 0.3 s the popup is shrunk and seven of its lines are off; a click on
        // an outfit that is off is refused with a message.
        Assert.Equal(7, Count(popup, " off"));
        Assert.Contains("Spa/ClothesPopUp/Window/Outfits/Outfit2 is off", play.Do("click Spa/ClothesPopUp/Window/Outfits/Outfit2"));
    }

    [Fact]
    public void RightAndLeftWalkTheStepsWithTheirResetsAndNextGoesToMakeUp()
    {
        Play play = Spa();
        // On step 1, Left does nothing and prints nothing.
        Assert.Equal("", play.Do("click Spa/LeftButton"));
        // The second printed row of show Spa/Grids is its first child, Step1.
        Assert.Equal("Step1 at (0,0)", play.Do("show Spa/Grids").Split('\n')[1].Trim());

        // A washed hair: foam, sponge at the hair and drops.
        play.Do("press " + Tools + "Step1/ShampooBottle", "move Spa/Character/Drop", "release", "wait 1",
            "press " + Tools + "Step1/SpongeShampoo", "move Spa/Character/HairCollider", "move 0 255", "move 0 260", "release");
        Assert.Equal(1, GameManager.instance.shampooDropLimit);
        play.Do("click Spa/RightButton", "wait 0.3");
        // Going Right resets the shampoo drop limit to 0 and empties the drops parent, and the
        // foam goes to scale 0.
        Assert.Equal(0, GameManager.instance.shampooDropLimit);
        Assert.Equal("ShampooDropsParent at (0,0)", play.Do("show Spa/ShampooDropsParent").Trim());
        Assert.StartsWith("ShampooDrop scale=0 at", Line(play, "Spa/Character/FoamDrops/ShampooDrop"));
        play.Do("click Spa/LeftButton", "wait 0.3");
        // Going back Left to step 1 returns the sponge to its start at -600,-150.
        Assert.StartsWith("SpongeShampoo at (-600,-150)", Line(play, Tools + "Step1/SpongeShampoo"));

        play.Do("click Spa/RightButton", "click Spa/RightButton", "click Spa/RightButton");
        string grids = play.Do("show Spa/Grids");
        Assert.Contains("Step4", grids);
        // Three clicks go from step 1 to step 4, and only one Step is printed at a time.
        Assert.Equal(1, Count(grids, "Step"));
        string character = play.Do("show Spa/Character");
        Assert.Contains("HairTowel at", character);
        // Step 4 wraps the hair in a towel and hides the hair at alpha 0.
        Assert.Contains("Hair sprite=hair alpha=0 at", character);

        play.Do("click Spa/LeftButton");
        character = play.Do("show Spa/Character");
        Assert.DoesNotContain("HairTowel", character);
        Assert.Contains("Hair sprite=hair at", character);
        // Back on step 3 the towel is gone, the hair shows, and the soap mask is on.
        Assert.Contains("MaskingImage sprite=soap-mask at", character);

        play.Do("click Spa/RightButton", "click Spa/RightButton", "click Spa/RightButton");
        // Steps 4 to 6 have no Next; one more click reaches step 7, where Right does nothing and
        // Next leads to make-up and removes the spa.
        Assert.Equal("", play.Do("show Spa/NextButton"));
        play.Do("click Spa/RightButton");
        Assert.Contains("Step7", play.Do("show Spa/Grids"));
        Assert.Equal("", play.Do("click Spa/RightButton"));
        Assert.Contains("[sound] buttonClick", play.Do("click Spa/NextButton", "wait 0.1"));
        Assert.NotNull(play.Find("MakeUp"));
        Assert.Null(play.Find("Spa"));
    }

    /// <summary>Bottle onto the hair, sponge rubbed on it, shower over the drops, off them and back
    /// while they shrink.</summary>
    static void Wash(Play play, string bottle, string sponge, string foam, string drops, Func<int> counter, string wet, string dry)
    {
        // The bottle dropped on the hair's Drop point plays the shampoo sound and turns the shower
        // loop on and then off; the sponge stays off until the foam has grown.
        string printed = play.Do("press " + bottle, "move Spa/Character/Drop", "release");
        Assert.Contains("[sound] shampoo", printed);
        Assert.Contains("[loop] Shower on", printed);
        Assert.Contains("[loop] Shower off", printed);
        Assert.Contains(" off", Line(play, sponge));
        play.Do("wait 1");
        Assert.StartsWith(foam.Split('/').Last() + " scale=0.7 at", Line(play, foam));
        // After 1 s the foam is at scale 0.7, and the sponge is at -250,250 with its Sponge tag.
        Assert.Equal(sponge.Split('/').Last() + " at (-250,250) tag=Sponge", Line(play, sponge));

        play.Do("press " + sponge, "move Spa/Character/HairCollider", "move 0 255", "move 0 260", "move 5 260", "move 10 260", "release");
        // These sponge moves leave three drops and three drop clones, and wet and dry reach the
        // caller's values, which sum to 1 in both uses.
        Assert.Equal(3, counter());
        Assert.Equal(3, Count(play.Do("show " + drops), "(Clone)"));
        Assert.StartsWith("WetHair sprite=hair_wet alpha=" + wet + " at", Line(play, "Spa/Character/WetHair"));
        Assert.StartsWith("Hair sprite=hair alpha=" + dry + " at", Line(play, "Spa/Character/Hair"));

        // The shower passes over the collider, leaves to 2000,2000 and comes back; the counter is
        // 0 at once, while the clones and the foam are gone only after 0.7 s.
        play.Do("press Spa/Shower", "move Spa/Character/HairCollider", "move 2000 2000", "move Spa/Character/HairCollider");
        Assert.Equal(0, counter());
        play.Do("wait 0.7", "release");
        Assert.Equal(0, Count(play.Do("show " + drops), "(Clone)"));
        Assert.StartsWith(foam.Split('/').Last() + " scale=0 at", Line(play, foam));
    }

    [Fact]
    public void TheBottlesFoamTheSpongesLeaveDropsAndTheShowerWashesThemOff()
    {
        Play play = Spa();
        Wash(play, Tools + "Step1/ShampooBottle", Tools + "Step1/SpongeShampoo", "Spa/Character/FoamDrops/ShampooDrop",
            "Spa/ShampooDropsParent", () => GameManager.instance.shampooDropLimit, "0.06", "0.94");
        play.Do("click Spa/RightButton");
        Wash(play, Tools + "Step2/ConditionerBottle", Tools + "Step2/SpongeConditioner", "Spa/Character/FoamDrops/ConditionerDrop",
            "Spa/ConditionerDropsParent", () => GameManager.instance.conditionerDropLimit, "0.12", "0.88");

        // No drop past 250.
        play.Do("press " + Tools + "Step2/SpongeConditioner", "move Spa/Character/HairCollider", "move 0 255");
        // Alternating between 260 and 261 makes 260 more moves, more than the 250 at which the
        // counter must stop.
        for (int i = 0; i < 260; i++) play.Do("move 0 " + (260 + i % 2));
        play.Do("release");
        Assert.Equal(250, GameManager.instance.conditionerDropLimit);
        // Both the counter and the drop clones stop at 250.
        Assert.Equal(250, Count(play.Do("show Spa/ConditionerDropsParent"), "(Clone)"));
    }

    [Fact]
    public void SoapAndBrushesPutMasksThatTheShowerFades()
    {
        Play play = Spa(3);
        Camera camera = play.Find("Spa/MaskCamera").GetComponent<Camera>();
        play.Do("press " + Tools + "Step3/SoapDish/Soap");
        // Pressing the soap turns the mask camera on, and releasing it on the mask face turns the
        // camera off.
        Assert.True(camera.enabled);
        play.Do("move Spa/Character/MaskFace", "release");
        Assert.False(camera.enabled);

        // The shower kept moving over the mask face, soap mask on step 3: sweat rises.
        play.Do("press Spa/Shower", "move Spa/Character/MaskFace", "move 0 5", "move 0 10", "move 0 15", "move 0 20", "release");
        Assert.StartsWith("MaskingImage sprite=soap-mask alpha=0.97 at", Line(play, "Spa/Character/MaskingImage"));
        // The mask loses 0.03 of its alpha and the sweat gains the same 0.03.
        Assert.StartsWith("SweatDrops alpha=0.03 at", Line(play, "Spa/Character/SweatDrops"));

        // Three clicks go from step 3 to step 6, where the brushes are.
        play.Do("click Spa/RightButton", "click Spa/RightButton", "click Spa/RightButton");
        MaskCamera mask = play.Find("Spa/MaskCamera").GetComponent<MaskCamera>();
        play.Do("wait 0.1");
        play.Do("press " + Tools + "Step6/Brushes/GreenBrush");
        Assert.True(camera.enabled);
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
        Assert.False(mask.shouldClearRender);
        // Pressing the green brush turns the camera on with a solid-color clear and
        // shouldClearRender false, and swaps the mask to green-mask at full alpha.
        Assert.Equal("MaskingImage sprite=green-mask at (0,0)", Line(play, "Spa/Character/MaskingImage"));
        play.Do("move 0 0");
        // After the first move the camera clears depth only.
        Assert.Equal(CameraClearFlags.Depth, camera.clearFlags);
        play.Do("release", "press " + Tools + "Step6/Brushes/GreenBrush");
        Assert.Equal(CameraClearFlags.Depth, camera.clearFlags);
        play.Do("release", "press " + Tools + "Step6/Brushes/OrangeBrush");
        // Pressing the same brush again keeps Depth, while a different brush goes back to
        // SolidColor and swaps the mask sprite.
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
        Assert.StartsWith("MaskingImage sprite=orange-mask at", Line(play, "Spa/Character/MaskingImage"));
        play.Do("release", "press " + Tools + "Step6/Brushes/PinkBrush", "release");
        // The pink brush pressed and released without a move leaves the camera off.
        Assert.False(camera.enabled);

        play.Do("press " + Tools + "Step6/Shower", "move Spa/Character/MaskFace", "move 0 5", "move 0 10", "release");
        Assert.StartsWith("MaskingImage sprite=pink-mask alpha=0.99 at", Line(play, "Spa/Character/MaskingImage"));
        // Two shower moves lower the pink mask to 0.99, and the sweat stays at 0, unlike the soap
        // mask on step 3.
        Assert.StartsWith("SweatDrops alpha=0 at", Line(play, "Spa/Character/SweatDrops"));
    }

    [Fact]
    public void TheSteamerBringsSweatAndTheTowelWipesIt()
    {
        Play play = Spa(4);
        string printed = play.Do("press " + Tools + "Step4/Steamer", "move Spa/Character/Face", "wait 0.5");
        Assert.Contains("[loop] Steamer on", printed);
        // With the steamer over the face for 0.5 s, the steam loop is on and the sweat is at alpha
        // 0.3.
        Assert.StartsWith("SweatDrops alpha=0.3 at", Line(play, "Spa/Character/SweatDrops"));
        Assert.Contains("[loop] Steamer off", play.Do("wait 2", "release"));
        // Two more seconds and a release stop the loop and leave the sweat fully shown, with no
        // alpha printed.
        Assert.StartsWith("SweatDrops at", Line(play, "Spa/Character/SweatDrops"));

        play.Do("press " + Tools + "Step4/Towel", "move Spa/Character/Face", "wait 0.5");
        Assert.StartsWith("SweatDrops alpha=0.7 at", Line(play, "Spa/Character/SweatDrops"));
        play.Do("wait 2", "release");
        // The towel brings the sweat down to 0.7 after 0.5 s and to 0 after 2.5 s.
        Assert.Contains("alpha=0 at", Line(play, "Spa/Character/SweatDrops"));
    }

    [Fact]
    public void TheRemoverHidesPimplesAndThePluckerDropsEyebrows()
    {
        Play play = Spa(7);
        Assert.Contains("[sound] ouch", play.Do("press " + Tools + "Step7/PimpleRemover", "move Spa/Character/Pimple2", "release"));
        string character = play.Do("show Spa/Character");
        Assert.DoesNotContain("Pimple2", character);
        Assert.Contains("Pimple1", character);
        // The remover takes away only the pimple it was dropped on.
        Assert.Contains("Pimple3", character);

        Assert.Contains("[sound] pluck", play.Do("press " + Tools + "Step7/Plucker", "move Spa/Character/ExtraEyeBrows/EyeBrow1"));
        Assert.StartsWith("Plucker sprite=plucker-drag at", Line(play, Tools + "Step7/Plucker"));
        play.Do("wait 0.2");
        Assert.StartsWith("Plucker sprite=plucker at", Line(play, Tools + "Step7/Plucker"));
        // Reaching the eyebrow plays pluck and swaps to the drag sprite, which returns to plain
        // plucker within 0.2 s while EyeBrow1 leaves its place.
        Assert.DoesNotContain("EyeBrow1 at (-80,120)", play.Do("show Spa/Character/ExtraEyeBrows"));
        play.Do("release", "wait 2.4");
        string eyeBrows = play.Do("show Spa/Character/ExtraEyeBrows");
        Assert.DoesNotContain("EyeBrow1", eyeBrows);
        // 2.4 s after release EyeBrow1 is gone, and EyeBrow2 stays where it was.
        Assert.Contains("EyeBrow2 at (80,120)", eyeBrows);
    }

    [Fact]
    public void TheCreamGrowsADropOnEachCircleThatFadesWithIt()
    {
        Play play = Spa(7);
        foreach (string circle in new[] { "CircleLeft", "CircleRight" })
        {
            string path = "Spa/Character/Circles/" + circle;
            Assert.Contains("[sound] cream", play.Do("press " + Tools + "Step7/Cream", "move " + path, "release"));
            play.Do("wait 0.3");
            // At 0.3 s the drop is still growing, with its scale printed as 0.something.
            Assert.StartsWith("CreamDrop scale=0.", Line(play, path + "/CreamDrop"));
            play.Do("wait 0.6");
            Assert.StartsWith("CreamDrop alpha=0.75 at", Line(play, path + "/CreamDrop"));
            // At 0.9 s the drop and its circle have faded together to 0.75.
            Assert.StartsWith(circle + " alpha=0.75 at", Line(play, path));
            // More cream on the same circle now prints nothing.
            Assert.Equal("", play.Do("press " + Tools + "Step7/Cream", "move " + path, "release"));
            play.Do("wait 2");
            // 2.9 s after the cream the drop is back to scale 0.
            Assert.StartsWith("CreamDrop scale=0 at", Line(play, path + "/CreamDrop"));
            // The circle's collider is back: the cream works on it again.
            Assert.Contains("[sound] cream", play.Do("press " + Tools + "Step7/Cream", "move " + path, "release", "wait 3"));
        }
    }

    [Fact]
    public void CucumbersAndStrawberriesOnBothEyesFillTheBarAndReset()
    {
        Play play = Spa(5);
        foreach (string fruit in new[] { "Cucumbers/Cucumber", "Strawberries/Strawberry" })
        {
            // The other fruit's group, e.g. Strawberries when cucumbers are used; both of its
            // items must be off.
            string other = fruit.StartsWith("C") ? "Strawberries" : "Cucumbers";
            string name = fruit.Split('/')[1];
            Assert.Contains("[sound] popUp", play.Do("press " + Tools + "Step5/" + fruit + "1", "move Spa/Character/EyePoint1", "release"));
            // A placed fruit sits on its eye, at -80,60 or 80,60, and is off.
            Assert.Equal(name + "1 sprite=" + name.ToLower() + " at (-80,60) tag=" + name + " off", Line(play, Tools + "Step5/" + fruit + "1"));
            Assert.Equal(2, Count(play.Do("show " + Tools + "Step5/" + other), " off"));
            play.Do("press " + Tools + "Step5/" + fruit + "2", "move Spa/Character/EyePoint2", "release", "wait 1");
            Assert.Equal(name + "2 sprite=" + name.ToLower() + " at (80,60) tag=" + name + " off", Line(play, Tools + "Step5/" + fruit + "2"));
            Assert.StartsWith("ProgressBar at (0,450)", Line(play, "Spa/ProgressBar"));
            Assert.StartsWith("ProgressBarFillValue fill=0.", Line(play, "Spa/ProgressBar/ProgressBarFillValue"));
            // With both eyes covered the bar comes down to 0,450 and fills, and Right is off
            // meanwhile.
            Assert.Contains("Spa/RightButton is off", play.Do("click Spa/RightButton"));

            play.Do("wait 3");
            string step = play.Do("show " + Tools + "Step5");
            Assert.DoesNotContain(" off", step);
            // After 3 s more the fruits are back in place, cucumbers at x -600 and strawberries at
            // x 600, and all of them are on.
            Assert.Contains(name + "1 sprite=" + name.ToLower() + " at (" + (name == "Cucumber" ? "-" : "") + "600,100)", step);
            Assert.Contains(name + "2 sprite=" + name.ToLower() + " at (" + (name == "Cucumber" ? "-" : "") + "600,-100)", step);
            Assert.StartsWith("ProgressBar at (0,650)", Line(play, "Spa/ProgressBar"));
            // The bar is back up at 0,650 and empty.
            Assert.StartsWith("ProgressBarFillValue fill=0 at", Line(play, "Spa/ProgressBar/ProgressBarFillValue"));
        }
        // After the reset Right works again.
        Assert.Contains("[sound] buttonClick", play.Do("click Spa/RightButton"));
    }

    [Fact]
    public void EveryToolSwapsSpriteAndSizeWhileDraggedAndTheLoopsPlay()
    {
        // step, path, rest sprite and scale, drag scale, loop
        var tools = new (int step, string path, string sprite, string rest, string drag, string loop)[]
        {
            (1, Tools + "Step1/ShampooBottle", "shampoo", " scale=0.75", "", "Shower"),
            (1, "Spa/Shower", "shower", " scale=0.75", "", "Shower"),
            (2, Tools + "Step2/ConditionerBottle", "conditioner", " scale=0.75", "", "Shower"),
            (4, Tools + "Step4/Steamer", "steamer", " scale=0.4", " scale=0.6", "Steamer"),
            (4, Tools + "Step4/Towel", "towel", "", "", null),
            (6, Tools + "Step6/Shower", "mask-shower", " scale=0.75", "", "Shower"),
            (7, Tools + "Step7/PimpleRemover", "pimple-remover", "", "", null),
            (7, Tools + "Step7/Plucker", "plucker", " scale=0.8", "", null),
            (7, Tools + "Step7/Cream", "cream", "", "", null),
        };
        Play play = Spa();
        // at keeps the current step, so each tool clicks forward only as far as it needs; the list
        // is in step order.
        int at = 1;
        foreach (var tool in tools)
        {
            for (; at < tool.step; at++) play.Do("click Spa/RightButton");
            string name = tool.path.Split('/').Last();
            string printed = play.Do("press " + tool.path);
            // While pressed, each tool shows its -drag sprite, with a drag scale only for the
            // steamer.
            Assert.StartsWith(name + " sprite=" + tool.sprite + "-drag" + tool.drag + " at", Line(play, tool.path));
            if (tool.loop != null) Assert.Contains("[loop] " + tool.loop + " on", printed);
            printed = play.Do("release");
            // On release each tool returns to its rest sprite and scale, and any loop goes off.
            Assert.StartsWith(name + " sprite=" + tool.sprite + tool.rest + " at", Line(play, tool.path));
            if (tool.loop != null) Assert.Contains("[loop] " + tool.loop + " off", printed);
        }
        string shown = play.Do("show Spa");
        Assert.DoesNotContain("-drag", shown);
        // After every release no drag sprite is left, and no Stream or Steam object is printed.
        Assert.Equal(0, Count(shown, "Stream at") + Count(shown, "Steam at"));
    }

    [Fact]
    public void EscapeOnTheSpaReturnsToSelection()
    {
        Play play = Spa(3);
        play.Do("press Spa/Shower");
        // Escape while the shower is held stops its loop, removes the spa, and brings back
        // selection.
        string printed = play.Do("key escape", "wait 0.2");
        Assert.Contains("[loop] Shower off", printed);
        Assert.Null(play.Find("Spa"));
        Assert.NotNull(play.Find("Selection/Characters/Character3"));
    }
}
