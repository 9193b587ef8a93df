/*
 * Drives the game through a text-command harness and checks the printed results. Each test builds
 * a Play, sends it commands such as wait, click, key, show, move and press, and checks the
 * returned output or the shared singleton managers (game, navigation, sound, particles). The waits
 * give animations and timers time to run between commands. One test also feeds a command script
 * through standard input to Program.Main. The last test checks that the mediation client factory
 * hands out one shared instance.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Android.Mediation.AppLovin;
using GoogleMobileAds.Mediation;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Clicking the main menu's play button opens the character selection screen, so several tests
    /// use this command.
    /// </summary>
    const string Selection = "click MainMenu/PlayButton";

    [Fact]
    public void StartWakesTheManagersAndShowsTheMainMenu()
    {
        Play play = new Play();
        // The first wait lets start-up run before show prints the scene tree.
        string shown = play.Do("wait 2", "show");
        Assert.Contains("Awake Called", shown);
        // By now start-up has loaded twenty dress entries and three character-clothes entries.
        Assert.Equal(20, GameManager.instance.dressesDataList.Count);
        Assert.Equal(3, GameManager.instance.characterClothesDataList.Count);
        Assert.Contains("  PlayButton at (0,-100)", shown);
        Assert.Contains("  RateUsButton at (-300,-250)", shown);
        Assert.Contains("  MoreGamesButton at (300,-250)", shown);
        Assert.Contains("  Title rotation=", shown);
        // The title's z angle is read twice, half a second apart, to show it is still animating.
        float before = play.Find("MainMenu/Title").transform.eulerAngles.z;
        play.Do("wait 0.5");
        Assert.NotEqual(before, play.Find("MainMenu/Title").transform.eulerAngles.z);
    }

    [Fact]
    public void PlayGoesToCharacterSelection()
    {
        Play play = new Play();
        play.Do("wait 1");
        string printed = play.Do(Selection, "wait 0.5", "show");
        // The button-click sound is printed before the doll sound.
        Assert.StartsWith("[sound] buttonClick", printed);
        Assert.Contains("[sound] doll", printed);
        Assert.DoesNotContain("MainMenu", printed);
        Assert.Contains("Selection at (0,0)", printed);
    }

    [Fact]
    public void MoreFunAndPrivacyPolicyOpenTheirAddresses()
    {
        Play play = new Play();
        play.Do("wait 1");
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example+Studio", play.Do("click MainMenu/MoreGamesButton"));
        Assert.Contains("[url] https://studio.example/privacy-policy/", play.Do("click MainMenu/PrivacyPolicyButton"));
    }

    [Fact]
    public void EscapeAsksBeforeQuittingAndYesEndsTheRun()
    {
        Play play = new Play();
        play.Do("wait 1");
        Assert.Contains("[ad] video", play.Do("key escape", "wait 0.6"));
        Assert.Contains("QuitPopup at (0,0)", play.Do("show MainMenu/QuitPopup"));
        // Choosing No scales the popup down to zero instead of removing it.
        Assert.Contains("QuitPopup scale=0", play.Do("click MainMenu/QuitPopup/No", "show MainMenu/QuitPopup"));

        StringWriter output = new StringWriter();
        // Console.In is saved so the finally block can restore it for later tests.
        TextReader input = Console.In;
        Engine.Out = output;
        // The same escape-and-wait script is sent, plus a click on Yes, so the run ends with the
        // quit marker as its last line.
        Console.SetIn(new StringReader("wait 1\nkey escape\nwait 0.6\nclick MainMenu/QuitPopup/Yes\nshow\n"));
        try { Program.Main(new string[0]); }
        finally { Console.SetIn(input); }
        string printed = output.ToString();
        Assert.Contains("[ad] video", printed);
        Assert.EndsWith("[quit]" + Environment.NewLine, printed);
    }

    [Fact]
    public void SelectionTurnsTheCarouselAndTheFrontCharacterLeadsToTheSpa()
    {
        Play play = new Play();
        play.Do("wait 1", Selection, "wait 0.5");
        // Selection opens with chosenCharacter at 2. Right turns it to 0 (2 plus 1, wrapping past
        // three) and Left turns it to 1 (2 minus 1).
        Assert.Equal(2, GameManager.instance.chosenCharacter);
        // Straight after a click, the arrow buttons are marked off until the turn ends.
        Assert.Contains("Right at (600,-300) off", play.Do("click Selection/Buttons/Right", "show Selection/Buttons"));
        string turned = play.Do("wait 0.5", "show Selection/Characters");
        // After turning right, Character1 stands in front at (0,0) and the other two sit off to
        // the sides at x = -400 and x = 400.
        Assert.Contains("Character2 at (-400,0) off\n  Character3 at (400,0) off\n  Character1 at (0,0)\n", turned);
        Assert.Equal(0, GameManager.instance.chosenCharacter);
        // Half a second later no button is off, so the turn has finished.
        Assert.DoesNotContain("off", play.Do("show Selection/Buttons"));

        play = new Play();
        play.Do("wait 1", Selection, "wait 0.5", "click Selection/Buttons/Left", "wait 0.6");
        Assert.Equal(1, GameManager.instance.chosenCharacter);
        Assert.Contains("Character3 at (-400,0) off\n  Character1 at (400,0) off\n  Character2 at (0,0)\n", play.Do("show Selection/Characters"));

        string tapped = play.Do("click Selection/Characters/Character2", "show");
        Assert.Contains("[sound] sparkleSound", tapped);
        Assert.Contains("PinkSparkle(Clone) at (0,0)", tapped);
        // Tapping the front character turns the arrows off while it moves on to the spa.
        Assert.Contains("Left at (-600,-300) off", tapped);
        Assert.Contains("Spa at (0,0)", play.Do("wait 1", "show"));
        Assert.DoesNotContain("PinkSparkle", play.Do("wait 1", "show"));
    }

    [Fact]
    public void BackKeyReturnsFromSelectionButNotFromTheMainMenu()
    {
        Play play = new Play();
        // Escape on the main menu adds nothing to the navigation stack; it only opens the quit
        // popup.
        play.Do("wait 1", "key escape", "wait 0.1");
        Assert.Equal(GameScene.MAINMENU, NavigationManager.instance.navigationStack.Peek());
        Assert.Single(NavigationManager.instance.navigationStack);
        string back = play.Do("click MainMenu/QuitPopup/No", Selection, "wait 0.5", "key escape", "show");
        Assert.Contains("MainMenu at (0,0)", back);
        Assert.DoesNotContain("Selection", back);
        // Going back from selection adds a MAINMENU entry instead of removing SELECTION, so the
        // stack holds three entries.
        Assert.Equal(new object[] { GameScene.MAINMENU, GameScene.SELECTION, GameScene.MAINMENU }, NavigationManager.instance.navigationStack.ToArray());
    }

    [Fact]
    public void SoundSetsTheMusicAndPlaysLoopsOnceAndVoices()
    {
        Play play = new Play();
        play.Do("wait 0.1");
        SoundManager sound = SoundManager.instance;
        sound.SetBackgroundMusicVolume(0.3f);
        sound.SetBackgroundMusicPitch(1.5f);
        Assert.Equal(0.3f, sound.backgroundLoop.volume);
        Assert.Equal(1.5f, sound.backgroundLoop.pitch);
        Assert.Equal(1f, sound.shower.volume);
        // The music setters change only the background loop. The shower source and the manager's
        // own AudioSource keep their defaults.
        Assert.Equal(1f, sound.GetComponent<AudioSource>().pitch);

        sound.PlayShowerLoop(true);
        // A second start of a loop that is already running prints nothing, so the output shows
        // only one on line.
        sound.PlayShowerLoop(true);
        sound.PlayShowerLoop(false);
        sound.PlayRandomAppreciationVoice();
        // Calling Do with no commands collects the output from the direct manager calls made since
        // the last Do.
        string[] lines = play.Do().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
        Assert.Equal(new[] { "[loop] Shower on", "[loop] Shower off" }, lines.Take(2));
        // The appreciation voice is picked at random, so any of the five clips is accepted.
        Assert.Contains(lines[2], new[] { "[sound] awesome", "[sound] wow", "[sound] fabulous", "[sound] perfect", "[sound] loveIt" });
    }

    [Fact]
    public void ParticlesAppearAtTheElementAndGoAway()
    {
        Play play = new Play();
        play.Do("wait 1");
        RectTransform at = play.Find("MainMenu/PlayEndPoint").transform;
        foreach (string id in new[] { "starSparkle", "pinkSparkle", "levelComplete", "simpleSparkle", "unknown" })
            ParticleManager.instance.ShowParticle(at, id);
        // At 1.9 seconds all four effects are still present, placed at the element's position
        // (0,-100).
        string shown = play.Do("wait 1.9", "show");
        foreach (string effect in new[] { "StarSparkle", "PinkSparkle", "LevelComplete", "SimpleSparkle" })
            Assert.Contains(effect + "(Clone) at (0,-100)", shown);
        Assert.Equal(4, shown.Split('\n').Count(l => l.Contains("(Clone)")));
        shown = play.Do("wait 0.2", "show");
        // By 2.1 seconds only LevelComplete remains. Two seconds later that one is gone too.
        Assert.Equal(new[] { "LevelComplete(Clone) at (0,-100)" }, shown.Split('\n').Where(l => l.Contains("(Clone)")).Select(l => l.Trim()));
        Assert.DoesNotContain("(Clone)", play.Do("wait 2", "show"));
    }

    [Fact]
    public void ReplaceSceneWithClearLeavesOnlyTheNewScreen()
    {
        Play play = new Play();
        play.Do("wait 0.1");
        NavigationManager.instance.ReplaceScene(GameScene.SELECTION);
        // ReplaceScene puts the new scene ahead of MAINMENU and keeps MAINMENU. The clear version
        // below leaves only the new scene.
        Assert.Equal(new object[] { GameScene.SELECTION, GameScene.MAINMENU }, NavigationManager.instance.navigationStack.ToArray());
        NavigationManager.instance.ReplaceSceneWithClear(GameScene.GDPR);
        Assert.Equal(new object[] { GameScene.GDPR }, NavigationManager.instance.navigationStack.ToArray());
        string shown = play.Do("wait 0.1", "show");
        Assert.Contains("GDPR at (0,0)", shown);
        Assert.DoesNotContain("Selection", shown);
    }

    [Fact]
    public void BadPathsAndUnknownCommandsAreReported()
    {
        Play play = new Play();
        play.Do("wait 0.1");
        // Every error comes back as one message line ending in a newline.
        Assert.Equal("unknown command: jump\n", play.Do("jump"));
        Assert.Equal("no object at MainMenu/Nothing\n", play.Do("click MainMenu/Nothing"));
        Assert.Equal("no object at Nowhere\n", play.Do("show Nowhere"));
        Assert.Equal("MainMenu/Title is no button\n", play.Do("click MainMenu/Title"));
        Assert.Equal("move takes x y or a path to an object\n", play.Do("move 1"));
        Assert.Equal("MainMenu/Title does not drag\n", play.Do("press MainMenu/Title"));
        play.Do(Selection, "wait 0.5", "click Selection/Buttons/Left");
        // Left is off straight after being clicked, because the carousel is still turning.
        Assert.Equal("Selection/Buttons/Left is off\n", play.Do("click Selection/Buttons/Left"));
        // Objects under Templates are inactive and cannot be clicked.
        Assert.Equal("Templates/MainMenu/PlayButton is not active\n", play.Do("click Templates/MainMenu/PlayButton"));
    }

    [Fact]
    public void AppLovinFactoryHandsOutTheOneSharedClient()
    {
        // The factory returns the client's static Instance, the same object on every call.
        Assert.Same(AppLovinClient.Instance, AppLovinClientFactory.AppLovinInstance());
        Assert.Same(AppLovinClientFactory.AppLovinInstance(), AppLovinClientFactory.AppLovinInstance());
    }
}
