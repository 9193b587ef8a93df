/*
 * Plays the game through Play from the main menu to the make-up screen, then through dress-up, the
 * photo shoot and the score, and checks the text that the typed commands print. The helpers build
 * on one Play in order: ToMakeUp reaches make-up, Pick and Paint finish make-up steps, MakeUpAll
 * does them all, and DressedUp goes on to dress-up and picks the five items Next needs there.
 * Children and Fill parse what show prints, where each level of nesting adds two spaces of indent.
 * Each Play.Do returns only what was printed since the previous call, so an assertion sees only
 * the effect of the commands just sent.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The make-up and dress-up screens, the photo shoot and the score, played from the start.</summary>
public class MakeUpDressUpTests
{
    /// <summary>
    /// Prefixes joined with a tab name and an item, e.g. MakeUpGrids + "EarRing" + "Grid/" +
    /// "EarRing3" gives MakeUp/Grids/EarRingGrid/EarRing3.
    /// </summary>
    const string MakeUpGrids = "MakeUp/Grids/", DressUpGrids = "DressUp/Grids/";
    /// <summary>
    /// Matches one whole printed line naming one of five voice clips; the callers pass
    /// RegexOptions.Multiline so that ^ and $ work per line, and the optional \r still lets a line
    /// match if it ends in one.
    /// </summary>
    const string Voice = @"^\[sound\] (awesome|wow|fabulous|perfect|loveIt)\r?$";

    /// <summary>Plays from the start to the make-up screen with the third character.</summary>
    static string ToMakeUp(Play play)
    {
        // The waits let the menu and selection transitions finish before the next click. The six
        // RightButton clicks walk the spa from step 1 to step 7, the only step where SpaTests
        // finds NextButton.
        play.Do("click MainMenu/PlayButton", "wait 0.5", "click Selection/Characters/Character3", "wait 1.2");
        for (int step = 0; step < 6; step++) play.Do("click Spa/RightButton");
        // Returns only what the Next click and the half-second wait printed, where the first test
        // looks for the ad line.
        return play.Do("click Spa/NextButton", "wait 0.5");
    }

    static string Drag(Play play, string tool, string target)
    {
        // Press, move and release in one Do, so the returned text holds everything the whole drag
        // printed.
        return play.Do("press " + tool, "move " + target, "release");
    }

    static void Pick(Play play, string tab, string item)
    {
        // The tab click leaves that tab's grid as the only one under MakeUp/Grids, as the tab test
        // checks, and the item click then targets a button in that grid.
        play.Do("click MakeUp/MainGrid/" + tab + "Tab", "click " + MakeUpGrids + tab + "Grid/" + item);
    }

    /// <summary>All eight make-up steps, the hair left as it came.</summary>
    static void MakeUpAll(Play play, string earRing, string eyeLash, string eyeLens)
    {
        Pick(play, "EarRing", earRing);
        Pick(play, "EyeLash", eyeLash);
        Pick(play, "EyeLens", eyeLens);
        // The crown is always Crown5; callers choose only the ear ring, eye lash and eye lens.
        Pick(play, "Crown", "Crown5");
        // Paint comes after the picks here; the Next test shows that the order does not matter,
        // because there Paint comes first.
        Paint(play, 1);
    }

    /// <summary>The cheek brush, the eye brush and the lipstick of slot n, each dragged onto its target.</summary>
    static void Paint(Play play, int n)
    {
        // Brushes sit in a numbered Slot under Content, while lipsticks sit straight in Content,
        // hence the two path shapes below.
        play.Do("click MakeUp/MainGrid/CheekShadeTab");
        Drag(play, MakeUpGrids + "CheekShadeGrid/ScrollView/Content/Slot" + n + "/CheekShadeBrush" + n, "MakeUp/MakeUpParent/Face/CheekShade");
        play.Do("click MakeUp/MainGrid/EyeShadeTab");
        Drag(play, MakeUpGrids + "EyeShadeGrid/ScrollView/Content/Slot" + n + "/EyeShadeBrush" + n, "MakeUp/MakeUpParent/Face/EyeShade");
        play.Do("click MakeUp/MainGrid/LipsTab");
        Drag(play, MakeUpGrids + "LipsGrid/ScrollView/Content/Lipstick" + n, "MakeUp/MakeUpParent/Face/Lips");
    }

    static string Dress(Play play, string tab, string panel, string item)
    {
        // The tab and the panel are passed separately because they differ for shoes: ShoesTab
        // opens ShoeGridContentObjects. The 0.3 s wait lets the tab switch finish, and only what
        // the item click printed is returned.
        play.Do("click DressUp/MainGrid/" + tab + "Tab", "wait 0.3");
        return play.Do("click " + DressUpGrids + panel + "GridContentObjects/" + item);
    }

    /// <summary>From the start through make-up to dress-up with the tabs in, then the five items Next needs.</summary>
    static Play DressedUp(string earRing, string eyeLash, string eyeLens, string dress, string necklace, string shoes, string bag, string bracelet)
    {
        Play play = new Play();
        ToMakeUp(play);
        MakeUpAll(play, earRing, eyeLash, eyeLens);
        // 3.5 s covers the entry of the character and tabs: the arrival test sees them still off
        // screen at 0.2 s and in place at 3.5 s.
        play.Do("click MakeUp/NextButton", "wait 3.5");
        foreach (string[] pick in new[] { new[] { "Dress", "Dress", dress }, new[] { "Necklace", "Necklace", necklace },
            new[] { "Shoes", "Shoe", shoes }, new[] { "Bag", "Bag", bag }, new[] { "Bracelet", "Bracelet", bracelet } })
        {
            Dress(play, pick[0], pick[1], pick[2]);
            // 0.4 s between picks outlasts the item's flight, which the fly test sees land within
            // 0.35 s.
            play.Do("wait 0.4");
        }
        return play;
    }

    static double Fill(string shown)
    {
        // Reads the first fill= value printed for ProgressBar, e.g. "ProgressBar fill=0.93 at
        // (...)" gives 0.93. InvariantCulture keeps the decimal point the same on any machine.
        // With no match the group is empty, double.Parse throws, and the test fails.
        return double.Parse(Regex.Match(shown, @"ProgressBar fill=([0-9.]+) at").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    static string[] Children(string shown)
    {
        // Keeps lines indented by exactly two spaces, the direct children of the shown object, and
        // returns the first word of each. For example, "  EarRingGrid at (0,0)" gives EarRingGrid;
        // deeper lines and the object's own line are skipped.
        return shown.Split('\n').Where(l => Regex.IsMatch(l, "^  [^ ]")).Select(l => l.Trim().Split(' ')[0]).ToArray();
    }

    [Fact]
    public void MakeUpArrivesWithTheChosenCharactersClothesAndHairAndAnAd()
    {
        Play play = new Play();
        string printed = ToMakeUp(play);
        // The interstitial is printed on the way from the spa to make-up, inside what ToMakeUp
        // returned.
        Assert.Contains("[ad] interstitial Mid", printed);
        string face = play.Do("show MakeUp/MakeUpParent");
        Assert.Contains("Clothes sprite=cloth at", face);
        Assert.Contains("Hair sprite=hair at", face);
        // On make-up the selected character's image is the dry hair; SpaTests finds hair_wet on
        // the spa.
        Assert.Equal("SpaView/Character3/hair", GameManager.instance.selectedCharacter.getInGameImageName());
        // On arrival no make-up panel is open, and Next stays hidden until every step is done.
        Assert.Empty(Children(play.Do("show MakeUp/Grids")));
        Assert.DoesNotContain("NextButton", play.Do("show MakeUp"));
    }

    [Fact]
    public void EachMakeUpTabShowsItsPanelAloneWithAClick()
    {
        Play play = new Play();
        ToMakeUp(play);
        string[] panels = { "EarRing", "CheekShade", "EyeLash", "EyeLens", "Hair", "EyeShade", "Lips", "Crown" };
        // Going from Crown back to EarRing means each click after the first replaces a panel that
        // the previous click opened, so switching is checked as well as opening.
        foreach (string panel in panels.Reverse())
        {
            Assert.Contains("[sound] buttonClick", play.Do("click MakeUp/MainGrid/" + panel + "Tab"));
            // Exactly one grid is listed, so the new panel is shown and the previous one is no
            // longer there.
            Assert.Equal(new[] { panel + "Grid" }, Children(play.Do("show MakeUp/Grids")));
        }
    }

    [Fact]
    public void PickingAnItemPutsItsArtOnTheFaceWithSparkleEffectAndVoice()
    {
        Play play = new Play();
        ToMakeUp(play);
        // Each row gives the tab, the item number, the sprite that must appear, and the position
        // at which both the face part and the sparkle are printed.
        string[][] picks = { new[] { "EarRing", "3", "earring_3", "0,150" }, new[] { "EyeLash", "15", "eyelash_15", "0,300" },
            new[] { "EyeLens", "1", "eyelens_1", "0,250" }, new[] { "Hair", "12", "hair_12", "0,350" }, new[] { "Crown", "9", "crown_9", "0,480" } };
        foreach (string[] pick in picks)
        {
            play.Do("click MakeUp/MainGrid/" + pick[0] + "Tab");
            string printed = play.Do("click " + MakeUpGrids + pick[0] + "Grid/" + pick[0] + pick[1]);
            // The button click and the sparkle sound must be printed in this order, one right
            // after the other.
            Assert.Contains("[sound] buttonClick\n[sound] sparkleSound\n", printed);
            // Hair plays its own clip; every other part plays one of the five voice lines matched
            // by Voice.
            if (pick[0] == "Hair") Assert.Contains("[sound] perfectHairCut", printed);
            else Assert.Matches(new Regex(Voice, RegexOptions.Multiline), printed);
            Assert.Contains(pick[0] + " sprite=" + pick[2] + " at (" + pick[3] + ")", play.Do("show MakeUp/MakeUpParent"));
            Assert.Contains("PinkSparkle(Clone) at (" + pick[3] + ")", play.Do("show"));
            // The 2.1 s wait keeps this pick's sounds and sparkle apart from the next pick's.
            play.Do("wait 2.1");
        }
    }

    [Fact]
    public void BrushesAndLipsticksCountTheirStepsAndGoBackToTheirPlaces()
    {
        Play play = new Play();
        ToMakeUp(play);
        // The four picks come first, so that after the three drags below Next can show at the end.
        Pick(play, "EarRing", "EarRing1");
        Pick(play, "EyeLash", "EyeLash1");
        Pick(play, "EyeLens", "EyeLens1");
        Pick(play, "Crown", "Crown1");
        foreach (string brush in new[] { "CheekShade", "EyeShade" })
        {
            string grid = MakeUpGrids + brush + "Grid";
            play.Do("click MakeUp/MainGrid/" + brush + "Tab", "press " + grid + "/ScrollView/Content/Slot4/" + brush + "Brush4",
                "move MakeUp/MakeUpParent/Face/" + brush);
            // While held over its target, the brush is printed at x 0, on the face.
            Assert.Contains(brush + "Brush4 at (0,", play.Do("show " + grid + "/" + brush + "Brush4"));
            play.Do("release");
            // After release the brush is back at 500,280, printed again under its slot with the
            // slot's indent.
            Assert.Contains("Slot4 at (500,280)\n        " + brush + "Brush4 at (500,280)", play.Do("show " + grid));
            // Next is still hidden because the lips are not done yet.
            Assert.DoesNotContain("NextButton", play.Do("show MakeUp"));
        }
        play.Do("click MakeUp/MainGrid/LipsTab", "press " + MakeUpGrids + "LipsGrid/ScrollView/Content/Lipstick5", "move MakeUp/MakeUpParent/Face/Lips");
        // While dragged, the lipstick is printed with a two-space indent, as a direct child of
        // LipsGrid rather than of Content, at 0,100.
        Assert.Contains("\n  Lipstick5 at (0,100)", play.Do("show " + MakeUpGrids + "LipsGrid"));
        play.Do("release");
        // After release it is a direct child of Content again, at 650,280.
        Assert.Contains("\n  Lipstick5 at (650,280)", play.Do("show " + MakeUpGrids + "LipsGrid/ScrollView/Content"));
        // The lipstick was the last step here, so Next now shows.
        Assert.Contains("NextButton at", play.Do("show MakeUp"));
    }

    [Fact]
    public void NextShowsAfterAllEightStepsAndTakesTheMadeUpFaceToDressUp()
    {
        Play play = new Play();
        ToMakeUp(play);
        Paint(play, 2);
        Pick(play, "EarRing", "EarRing7");
        Pick(play, "EyeLash", "EyeLash7");
        Pick(play, "EyeLens", "EyeLens7");
        // While the crown step is not done, the click is refused with this message; Trim drops the
        // trailing newline.
        Assert.Equal("MakeUp/NextButton is not active", play.Do("click MakeUp/NextButton").Trim());
        Pick(play, "Crown", "Crown7");
        Assert.Contains("[sound] buttonClick", play.Do("click MakeUp/NextButton"));
        // Next leaves a copy of the made-up face at the origin that carries the cloth, the hair
        // and every sprite picked above.
        string copy = play.Do("show MakeUpParent(Clone)");
        Assert.StartsWith("MakeUpParent(Clone) at (0,0)", copy);
        foreach (string art in new[] { "cloth", "earring_7", "eyelens_7", "eyelash_7", "hair", "crown_7" })
            Assert.Contains(" sprite=" + art + " at", copy);
        // 50 ms later the make-up screen is gone and dress-up exists.
        play.Do("wait 0.05");
        Assert.Equal("no object at MakeUp", play.Do("show MakeUp").Trim());
        Assert.StartsWith("DressUp at (0,0)", play.Do("show DressUp"));
    }

    [Fact]
    public void DressUpArrivesWithTheMadeUpFaceThenTheCharacterAndTabsComeIn()
    {
        Play play = new Play();
        ToMakeUp(play);
        MakeUpAll(play, "EarRing4", "EyeLash4", "EyeLens4");
        // Picking a hair replaces the default hair, which the copy then shows as hair_6.
        Pick(play, "Hair", "Hair6");
        play.Do("click MakeUp/NextButton", "wait 0.2");
        string shown = play.Do("show DressUp");
        // At 0.2 s the character, holding the original MakeUpParent and its copy, is still off
        // screen at x -1400, and the tabs start at x 1150.
        Assert.Contains("  Character at (-1400,0) off\n    MakeUpParent at (-1400,0)\n      MakeUpParent(Clone) at (-1400,0)\n", shown);
        Assert.Contains("        Hair sprite=hair_6 at (-1400,350)", shown);
        Assert.Contains("        Crown sprite=crown_5 at (-1400,480)", shown);
        Assert.Contains("        EarRing sprite=earring_4 at", shown);
        Assert.Contains("    DressTab at (1150,390)", shown);
        // No dress-up panel is open yet.
        Assert.Empty(Children(play.Do("show DressUp/Grids")));
        play.Do("wait 3.3");
        shown = play.Do("show DressUp");
        Assert.Contains("  Character at (-150,0) off", shown);
        string[] tabs = { "Dress", "Necklace", "Shoes", "Hair", "Bag", "Crown", "Bracelet" };
        for (int i = 0; i < tabs.Length; i++)
            Assert.Contains("    " + tabs[i] + "Tab at (850," + (390 - 130 * i) + ")", shown);
    }

    [Fact]
    public void DressUpTabsMoveTheCharacterAndPicksFlyInThenShowTheirArt()
    {
        Play play = new Play();
        ToMakeUp(play);
        MakeUpAll(play, "EarRing1", "EyeLash1", "EyeLens1");
        play.Do("click MakeUp/NextButton", "wait 3.5");
        // Each row gives the tab, the panel prefix (Shoe differs from Shoes), the item, the
        // sprite, the character's scale after the tab click, the character's position, and the end
        // point the item flies to.
        string[][] picks = {
            new[] { "Hair", "Hair", "Hair2", "hair_2", "1.3", "-150,-350", "HairEndPoint" },
            new[] { "Dress", "Dress", "Dress3", "dress_3", "1.2", "-150,100", "DressEndPoint" },
            new[] { "Necklace", "Necklace", "Necklace4", "necklace_4", "1.3", "-150,-250", "NecklaceEndPoint" },
            new[] { "Shoes", "Shoe", "Shoes5", "shoes_5", "1", "-150,0", "ShoeEndPoint" },
            new[] { "Crown", "Crown", "Crown6", "crown_6", "1.4", "-150,-450", "CrownEndPoint" },
            new[] { "Bag", "Bag", "Bag7", "bag_7", "1.2", "-250,50", "BagEndPoint" },
            new[] { "Bracelet", "Bracelet", "Bracelet8", "bracelet_8", "1.5", "-50,100", "BraceletEndPoint" } };
        foreach (string[] pick in picks)
        {
            // Next is hidden before each pick; it shows only at the end of this test, after all
            // seven items.
            Assert.DoesNotContain("NextButton", play.Do("show DressUp"));
            Assert.Contains("[sound] buttonClick", play.Do("click DressUp/MainGrid/" + pick[0] + "Tab", "wait 0.3"));
            Assert.Equal(new[] { pick[1] + "GridContentObjects" }, Children(play.Do("show DressUp/Grids")));
            // Scale 1 is not printed, so only other scales add " scale=…".
            string scale = pick[4] == "1" ? "" : " scale=" + pick[4];
            Assert.StartsWith("Character" + scale + " at (" + pick[5] + ") off", play.Do("show DressUp/Character"));
            // The tab both scales and moves the character, and MainCharacterPoint moves with it.
            Assert.StartsWith("MainCharacterPoint at (" + pick[5] + ")", play.Do("show DressUp/MainCharacterPoint"));
            // The end point's printed position, e.g. "(-150,100)", is the text after " at ".
            string end = play.Do("show DressUp/Character/" + pick[6]).Split(" at ")[1].Trim();

            play.Do("click " + DressUpGrids + pick[1] + "GridContentObjects/" + pick[2]);
            string flying = play.Do("show DressUp/ReplaceImage");
            Assert.StartsWith("ReplaceImage sprite=" + pick[3] + " scale=", flying);
            // Right after the click, the flying copy has the new sprite but has not reached the
            // end point yet.
            Assert.DoesNotContain(end, flying);
            string panel = play.Do("show " + DressUpGrids + pick[1] + "GridContentObjects");
            // The printed panel splits into its own line, one line per item and an empty string
            // after the last newline. With N items there are N + 2 parts, and all N item lines
            // must end in " off" during the flight.
            Assert.Equal(panel.Split('\n').Length - 2, Regex.Matches(panel, " off\r?\n").Count);

            // 0.35 s later the item has landed: the sparkle sound plays, the sparkle shows at the
            // end point, and the flying copy has shrunk to 0 there.
            string printed = play.Do("wait 0.35");
            Assert.Contains("[sound] sparkleSound", printed);
            Assert.Contains("PinkSparkle(Clone) at " + end, play.Do("show"));
            Assert.Contains("ReplaceImage sprite=" + pick[3] + " scale=0 at " + end, play.Do("show DressUp/ReplaceImage"));
            // The character's part now shows the sprite at the end point, and the crown's part is
            // printed with scale 3.33.
            Assert.Contains(" sprite=" + pick[3] + (pick[0] == "Crown" ? " scale=3.33" : "") + " at " + end, play.Do("show DressUp/Character"));
            // Once the item has landed, every item of the panel is on again.
            Assert.DoesNotContain(" off", play.Do("show " + DressUpGrids + pick[1] + "GridContentObjects"));
        }
        Assert.Contains("NextButton at", play.Do("show DressUp"));
    }

    [Fact]
    public void PhotoShootScoresTheMeanOfThePicksAndEndsWithHomeMoreGamesAndRateUs()
    {
        // earring 100, eyelash 100, eyelens 100, dress 100, necklace 100, shoes 100, bag 100, bracelet 50: 750 / 8 = 93
        Play play = DressedUp("EarRing2", "EyeLash15", "EyeLens13", "Dress15", "Necklace5", "Shoes10", "Bag1", "Bracelet1");
        // Half a second after Next, the white screen is partly faded, with an alpha printed as
        // 0.something.
        string printed = play.Do("click DressUp/NextButton", "wait 0.5");
        Assert.Contains("WhiteScreen alpha=0.", play.Do("show DressUp/WhiteScreen"));
        // The text is added to printed so that the ad check covers both waits.
        printed += play.Do("wait 2.2");
        Assert.Contains("[ad] interstitial Mid", printed);
        string shown = play.Do("show DressUp");
        // By 2.7 s the white screen and the tabs are gone, the background button is shown, and the
        // character is at -150 without "off".
        Assert.DoesNotContain("WhiteScreen", shown);
        Assert.DoesNotContain("Tab at", shown);
        Assert.Contains("  BackgroundButton at", shown);
        Assert.Contains("  Character at (-150,0)\n", shown);

        // Six clicks go through five backgrounds and wrap back to background_1.
        string[] backgrounds = { "1", "2", "3", "4", "5", "1" };
        for (int i = 0; i < backgrounds.Length; i++)
        {
            play.Do("click DressUp/BackgroundButton");
            Assert.Contains("ChangeBackground sprite=background_" + backgrounds[i] + " at", play.Do("show DressUp/ChangeBackground"));
            // The camera button shows only from the third click on (i = 2).
            Assert.Equal(i >= 2, play.Do("show DressUp/CameraButton").Contains("CameraButton at"));
        }
        Assert.Contains("[sound] cameraClick", play.Do("click DressUp/CameraButton"));
        Assert.StartsWith("Frame scale=0 at", play.Do("show DressUp/Frame"));
        // After the camera click, show prints nothing for either button.
        Assert.Equal("", play.Do("show DressUp/BackgroundButton") + play.Do("show DressUp/CameraButton"));
        int flashes = 0;
        for (int i = 0; i < 8; i++)
            flashes += play.Do("wait 0.1", "show DressUp/Flash", "wait 0.1").Contains("Flash at") ? 1 : 0;
        Assert.Equal(3, flashes);
        // By then the frame has grown in.
        Assert.StartsWith("Frame at", play.Do("show DressUp/Frame"));
        printed = play.Do("wait 6.5");
        // A high score prints exactly these three sounds, in this order.
        Assert.Equal(new[] { "[sound] sparkleSound", "[sound] awesome", "[sound] tada" }, printed.Trim().Split('\n'));
        shown = play.Do("show DressUp");
        Assert.InRange(Fill(shown), 0.93, 0.94); // adding 0.01 a step, the bar may take one step past the score
        // The points text shows the mean from the comment above, 93.
        Assert.Contains("    PointsText text=\"93\" at", shown);
        Assert.Contains("    WellDone at", shown);
        Assert.Contains("    TryAgain scale=0 at", shown);
        Assert.Contains("    Particles at", shown);
        Assert.Contains("  HomeButton at", shown);
        Assert.Contains("  RateUsButton at", shown);
        // More Games opens a Google Play address.
        Assert.Contains("[url] https://play.google.com/", play.Do("click DressUp/MoreGamesButton"));
        Assert.Contains("[sound] sparkleSound", play.Do("click DressUp/Character"));
        // Clicking the character flips it horizontally with a sparkle; the second click flips it
        // back, and scale 1 is no longer printed.
        Assert.StartsWith("Character scale=(-1,1) at (-150,0)", play.Do("show DressUp/Character"));
        play.Do("click DressUp/Character");
        Assert.StartsWith("Character at", play.Do("show DressUp/Character"));
        play.Do("click DressUp/HomeButton", "wait 0.1");
        // Home goes to selection and removes dress-up.
        Assert.StartsWith("Selection at", play.Do("show Selection"));
        Assert.Equal("no object at DressUp", play.Do("show DressUp").Trim());

        // ten points each but the shoes' twenty: 90 / 8 = 11
        play = DressedUp("EarRing9", "EyeLash1", "EyeLens2", "Dress1", "Necklace6", "Shoes2", "Bag10", "Bracelet5");
        // 2.5 s, close to the 2.7 s of the first run, gets past the white screen, and the three
        // background clicks bring up the camera button.
        play.Do("click DressUp/NextButton", "wait 2.5");
        for (int i = 0; i < 3; i++) play.Do("click DressUp/BackgroundButton");
        // 1.6 s covers the flashes, which took eight 0.2 s samples in the first run.
        play.Do("click DressUp/CameraButton", "wait 1.6");
        printed = play.Do("wait 5");
        // A low score plays ohNo and tryAgain in place of awesome and tada.
        Assert.Equal(new[] { "[sound] sparkleSound", "[sound] ohNo", "[sound] tryAgain" }, printed.Trim().Split('\n'));
        shown = play.Do("show DressUp/PointsPopUp");
        Assert.InRange(Fill(shown), 0.11, 0.12);
        Assert.Contains("PointsText text=\"11\" at", shown);
        Assert.Contains("TryAgain at", shown);
        // With the low score TryAgain is shown and WellDone is at scale 0, the reverse of the
        // first run.
        Assert.Contains("WellDone scale=0 at", shown);
        Assert.Contains("HomeButton at", play.Do("show DressUp"));
    }

    [Fact]
    public void EscapeGoesFromMakeUpToSpaFromDressUpToMakeUpAndAfterThePhotoShootToSelection()
    {
        Play play = new Play();
        ToMakeUp(play);
        // Escape on make-up goes back to the spa and removes make-up.
        play.Do("key escape", "wait 0.1");
        Assert.StartsWith("Spa at", play.Do("show Spa"));
        Assert.Equal("no object at MakeUp", play.Do("show MakeUp").Trim());

        play = DressedUp("EarRing1", "EyeLash1", "EyeLens1", "Dress1", "Necklace1", "Shoes1", "Bag1", "Bracelet1");
        // Escape on dress-up before the photo shoot shows an ad and returns to make-up; the
        // make-up steps are then done again to reach dress-up.
        Assert.Contains("[ad] interstitial Mid", play.Do("key escape", "wait 0.5"));
        Assert.StartsWith("MakeUp at", play.Do("show MakeUp"));
        Assert.Equal("no object at DressUp", play.Do("show DressUp").Trim());
        MakeUpAll(play, "EarRing1", "EyeLash1", "EyeLens1");
        play.Do("click MakeUp/NextButton", "wait 3.5");
        foreach (string[] pick in new[] { new[] { "Dress", "Dress" }, new[] { "Necklace", "Necklace" }, new[] { "Shoes", "Shoe" }, new[] { "Bag", "Bag" }, new[] { "Bracelet", "Bracelet" } })
            Dress(play, pick[0], pick[1], pick[0] + "1");
        // 2.5 s after Next the photo shoot is under way, and escape now goes to selection instead.
        play.Do("wait 0.4", "click DressUp/NextButton", "wait 2.5", "key escape", "wait 0.1");
        Assert.StartsWith("Selection at", play.Do("show Selection"));
        Assert.Equal("no object at DressUp", play.Do("show DressUp").Trim());
    }
}
