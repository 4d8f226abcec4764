/*
 * Drives the game's scenes through text commands passed to Program.Command, and checks scene flow,
 * the countdown, saucer energy, scrolling, the power boost, parallax fades, scoring, the
 * leaderboard, restarts, the rating prompt, audio settings and analytics. The constructor clears
 * engine state and stored preferences, and it sets private static counters through reflection. It
 * then redirects Console into a StringWriter, so the tests can assert on what the game prints.
 * Dispose fails any test whose output mentions "Exception". The helpers Open, Play, Hover and
 * Restart build the common command sequences, and scene objects are looked up afresh after every
 * load.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the example's scenes and drives them with the example's own commands.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Collects all console text written after the constructor redirects Console. Tests search it
    /// for printed lines such as sound, leaderboard and analytics entries, and one test clears it
    /// midway so later checks see only new output.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // The reset runs first because every test shares the same static engine state and the same
        // stored preferences.
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // The world starts stopped, and the countdown test checks that it is still stopped while
        // "1" is showing.
        TestMover.stop = true;
        // A value of 20 is what the rating tests count on: nineteen restarts pass, and the
        // twentieth click asks for a rating. The "later" button also stores 20.
        Evalution.dellay = 20;
        Analytics.Instance = null;
        // These fields are non-public, so they are set by reflection. The restart and show
        // counters feed the fifth-restart ad and the analytics summary.
        Static<Evalution>("dontAsk", false);
        Static<LoadingScene>("reloads", 0);
        Static<Analytics>("restarts", 0);
        Static<Analytics>("shows", 0);
        PlayGamesPlatform.signInFails = false;
        // Each test gets a fresh platform whose sign-in succeeds, and the leaderboard test flips
        // signInFails for its second half.
        PlayGamesPlatform.Instance = new PlayGamesPlatform();
        Program.Register();
        // Redirecting last means anything printed during Register goes to the previous writer, and
        // only test activity is captured.
        Console.SetOut(output);
    }
    public void Dispose()
    {
        // Runs after every test, so a test still fails if an exception was printed, even when all
        // its assertions passed.
        Assert.DoesNotContain("Exception", Printed);
    }

    /// <summary>
    /// GetField returns null for a misspelled or public field, and the SetValue call then throws
    /// NullReferenceException.
    /// </summary>
    static void Static<T>(string field, object value) => typeof(T).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    static T Find<T>() => UnityEngine.Object.FindObjectOfType<T>();
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Reads the first Text found on the named object or its children, and throws if no object has
    /// that name.
    /// </summary>
    static string Text(string name) => Find(name).GetComponentInChildren<Text>().text;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Joins the sprite names of digit0 through digit3 in order. The score tests expect these
    /// sprites to be named after their digits, so a score of 123 reads "0123".
    /// </summary>
    static string Digits => string.Concat(Enumerable.Range(0, 4).Select(i => Find("digit" + i).GetComponent<Image>().sprite.name));
    string Printed => output.ToString();

    void Do(params string[] commands)
    {
        // Each command runs to completion before the next starts, so the wait commands add up in
        // sequence.
        foreach (string c in commands)
        {
            Program.Command(c);
        }
    }
    void Open(string scene)
    {
        // The short wait after loading comes before any caller looks up objects in the new scene.
        SceneManager.LoadScene(scene);
        Do("wait 0.04");
    }
    /// <summary>
    /// The menu, then the game until the countdown has run out.
    /// </summary>
    void Play()
    {
        // Opening the menu first stores the Sound and Music settings before the game scene is
        // loaded.
        Open("menu");
        Open("main");
        // Together with Open's 0.04, this ends at about 3.04 s, so the 3-2-1 countdown has elapsed
        // before the test continues.
        Do("wait 3");
    }
    /// <summary>
    /// Holds the saucer still at a height, out of the ground's, birds' and cows' reach by default.
    /// </summary>
    static GameObject Hover(float y = 6)
    {
        GameObject saucer = Find("saucer");
        // A kinematic body ignores gravity, so the saucer stays at y, and no hold is needed to
        // keep it alive.
        saucer.GetComponent<Rigidbody2D>().isKinematic = true;
        saucer.transform.position = new Vector3(0, y, 0);
        return saucer;
    }

    [Fact]
    public void StartUpGoesFromSplashThroughLoadingAndKatSceneToMain()
    {
        Open("splash");
        // Timing: at 1.94 s the splash is still showing in portrait, and by 2.14 s the menu has
        // replaced it.
        Do("wait 1.9");
        Assert.Equal(("splash", ScreenOrientation.Portrait), (Scene, Screen.orientation));
        Do("wait 0.2");
        Assert.Equal("menu", Scene);
        // Preferences were deleted in the constructor, so this checks the defaults the menu writes
        // on first run.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Music")));
        Do("click play", "wait 0.1");
        Assert.Equal(("kat_scene", ScreenOrientation.LandscapeLeft), (Scene, Screen.orientation));
        // The scene comes in at 0.1 s, is still showing at 3.0 s, and has moved on to main by 3.2
        // s.
        Do("wait 2.9");
        Assert.Equal("kat_scene", Scene);
        Do("wait 0.2");
        Assert.Equal("main", Scene);
    }

    [Fact]
    public void CountdownShowsThreeTwoOneThenReleasesEverything()
    {
        Open("menu");
        Open("main");
        // Trace: the digit reads 3 at 0.54 s, 2 at 1.54 s and 1 at 2.54 s, and the label is gone
        // by 3.06 s.
        Do("wait 0.5");
        Assert.Equal("3", Text("countdown"));
        Do("wait 1");
        Assert.Equal("2", Text("countdown"));
        Do("wait 1");
        Assert.Equal("1", Text("countdown"));
        Assert.True(TestMover.stop);
        Do("wait 0.52");
        Assert.Null(Find("countdown"));
        // Everything must be released together: the mover, the saucer, its physics, the cows, the
        // birds, the timer and the power button.
        Assert.False(TestMover.stop || Find<UfoMover>().stop || Find<UfoMover>().GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(!Find<CowsGroup>().move || Find<BirdGenerator>().stop || Find<Timer>().stop || Find<PowerButton>().stop);
        Assert.Contains("sound music", Printed);
    }

    [Fact]
    public void HoldingLiftsAndBurnsEnergyAndReleasedOrEmptyTheSaucerFalls()
    {
        Play();
        Transform saucer = Find("saucer").transform;
        // Holding for 1 s lifts the saucer above 0.5 and lowers the energy from 100 to 90.
        Do("hold 1");
        Assert.True(saucer.position.y > 0.5f);
        Assert.Equal(90, Find<UfoMover>().GetCurentEnergy(), 0);
        float y = saucer.position.y;
        Do("wait 0.4");
        Assert.True(saucer.position.y < y);
        // Twelve seconds of holding drains whatever remains, so the following 0.2 s hold cannot
        // lift the saucer and it drops.
        Do("hold 12");
        y = saucer.position.y;
        Do("hold 0.2");
        Assert.Equal(0, Find<UfoMover>().GetCurentEnergy());
        Assert.True(saucer.position.y < y);
    }

    [Fact]
    public void EnergyBarFollowsTheEnergy()
    {
        Play();
        Do("hold 1.5");
        Assert.Equal(-48, Find<EnergyScale>().transform.localPosition.x, 0);
    }

    [Fact]
    public void FlyingIntoACoinAddsItsEnergyRemovesItAndPlaysTheSound()
    {
        Play();
        Do("hold 3");
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Coin>().Length);
        // At the 10-per-second burn shown above, 3 s would leave 70. The extra 15 must come from
        // the coin the saucer met, which is why one of the three coins is gone.
        Assert.Equal(85, Find<UfoMover>().GetCurentEnergy(), 0);
        Assert.Contains("sound coin", Printed);
        // Adding 50 to 85 stops at 100, so energy has a ceiling.
        Find<UfoMover>().AddGas(50);
        Assert.Equal(100, Find<UfoMover>().GetCurentEnergy());
    }

    [Fact]
    public void WorldScrollsLeftWhileRunningAndIgnorObjectsDriftRightWhileStopped()
    {
        Play();
        Hover();
        Do("wait 5.1");
        // The first bird appears about 5 s after release, and the coin is looked up by its scene
        // name.
        Transform bird = Find("bird(Clone)").transform, coin = Find("coin").transform;
        float x = bird.position.x, c = coin.position.x;
        Do("wait 1");
        // While the world runs, the bird moves left 3 per second and the coin moves left 2.
        Assert.Equal(x - 3, bird.position.x, 2);
        Assert.Equal(c - 2, coin.position.x, 2);
        TestMover.Stop();
        Do("wait 1");
        // After Stop, the bird moves right by 3 and is back at x, while the coin keeps the c - 2
        // it had before.
        Assert.Equal(x, bird.position.x, 2);
        Assert.Equal(c - 2, coin.position.x, 2);
    }

    [Fact]
    public void PowerButtonChargesThenBoostsTheWorldParallaxAndCowsAndRechargesAfter()
    {
        Play();
        Hover();
        Button button = Find<PowerButton>().GetComponent<Button>();
        Do("wait 4.9");
        // The button becomes usable between 4.9 s and 5.1 s after Play.
        Assert.False(button.interactable);
        Do("wait 0.2");
        Assert.True(button.interactable);
        float cows = Find("cows").transform.position.x;
        Material layer = Find<TestParalax>().mainLayer[0];
        float offset = layer.GetFloat("OffsetX");
        Do("click power", "wait 1");
        Assert.Contains("powerScale animates bust", Printed);
        Assert.Equal(2, TestMover.factor);
        Assert.True(Find("cows").transform.position.x < cows - 1);
        // With factor 2, the main layer's offset grows by the product 2 × 0.1 × 0.05 × 50, which
        // is 0.01, in that second. The check is to three decimals.
        Assert.Equal(2 * 0.1f * 0.05f * 50, layer.GetFloat("OffsetX") - offset, 3);
        Do("wait 3");
        // Three seconds later the boost has fallen to 1.5 at one-decimal precision. About 1.2 s
        // after that the button is locked again, and it unlocks within 2.9 s more.
        Assert.Equal(1.5f, TestMover.factor, 1);
        Do("wait 1.2");
        Assert.False(button.interactable);
        Do("wait 2.9");
        Assert.True(button.interactable);
    }

    [Fact]
    public void ParallaxScrollsByDepthAndANewWorldFadesInEveryFifteenSeconds()
    {
        Play();
        Hover();
        TestParalax paralax = Find<TestParalax>();
        Do("wait 14.9");
        // The second layer's offset is always twice the first's, which shows that the layers
        // scroll by depth.
        Assert.Equal(2 * paralax.mainLayer[0].GetFloat("OffsetX"), paralax.mainLayer[1].GetFloat("OffsetX"), 3);
        Assert.Equal(TestParalax.LayerState.FIRST, paralax.curentState);
        // Timeline after Play: FIRST at 14.9 s, FS at 15.1 s, SECOND with the main layer at alpha
        // 0 by 15.5 s, SF at 30.1 s, and FIRST at full alpha again by 30.5 s.
        Do("wait 0.2");
        Assert.Equal(TestParalax.LayerState.FS, paralax.curentState);
        Assert.Contains("background animates swich", Printed);
        Do("wait 0.4");
        Assert.Equal((TestParalax.LayerState.SECOND, 0f), (paralax.curentState, paralax.mainLayer[0].color.a));
        Do("wait 14.6");
        Assert.Equal(TestParalax.LayerState.SF, paralax.curentState);
        Do("wait 0.4");
        Assert.Equal((TestParalax.LayerState.FIRST, 1f), (paralax.curentState, paralax.mainLayer[0].color.a));
    }

    [Fact]
    public void TimerShowsHundredthsAndFreezesAtDeath()
    {
        Play();
        Do("wait 0.5");
        // The timer text counts hundredths, so 0.5 s shows about 50. The range allows for the
        // frame on which timing began.
        Assert.InRange(int.Parse(Text("timer")), 50, 52);
        Do("wait 1.5");
        // Without Hover, the saucer falls and dies within 2 s.
        Assert.True(Find("gameOver").activeSelf);
        string frozen = Text("timer");
        Do("wait 1");
        Assert.Equal(frozen, Text("timer"));
    }

    [Fact]
    public void BirdsSpawnAfterTheDelayAnimateAndKillOnContact()
    {
        Play();
        GameObject saucer = Hover();
        Do("wait 4.9");
        Assert.Null(Find("bird(Clone)"));
        Do("wait 0.3");
        GameObject bird = Find("bird(Clone)");
        // A bird spawns at one of two heights, 0 or 3, between 4.9 s and 5.2 s after Play.
        Assert.Contains(bird.transform.position.y, new[] { 0f, 3f });
        string frame = bird.GetComponent<SpriteRenderer>().sprite.name;
        Do("wait 0.08");
        Assert.NotEqual(frame, bird.GetComponent<SpriteRenderer>().sprite.name);
        // Moving the saucer onto the bird causes death within one 0.04 s wait.
        saucer.transform.position = bird.transform.position;
        Do("wait 0.04");
        Assert.True(Find("gameOver").activeSelf);
    }

    [Fact]
    public void CowsMooDriftAfterTheSaucerCatchItAndFallSilentAtGameOver()
    {
        Play();
        Hover();
        Transform cows = Find("cows").transform;
        float x = cows.position.x;
        Do("wait 10");
        Assert.Contains("sound moo", Printed);
        // Over 10 s the cows drift right by 2.5, a rate of 0.25 per second.
        Assert.Equal(x + 2.5f, cows.position.x, 1);
        // The saucer is placed at cow level, 1.05 to the right of the herd, and that contact ends
        // the game within 0.3 s.
        Hover(-3).transform.position = new Vector3(cows.position.x + 1.05f, -3, 0);
        Do("wait 0.3");
        Assert.True(Find("gameOver").activeSelf);
        Assert.All(UnityEngine.Object.FindObjectsOfType<CowAudio>(), c => Assert.True(c.stop));
        // Clearing the output means only moos printed after game over can fail the last check.
        output.GetStringBuilder().Clear();
        Do("wait 10");
        Assert.DoesNotContain("sound moo", Printed);
    }

    [Fact]
    public void DeathStopsTheWorldAndTheSaucerAndOpensTheGameOverPanel()
    {
        Play();
        Do("wait 1.5");
        Assert.True(TestMover.stop && Find<UfoMover>().stop && Find<Timer>().stop);
        Assert.True(Find("gameOver").activeSelf);
    }

    [Fact]
    public void GameOverShowsTheScoreDigitsPaddedToFour()
    {
        Play();
        Do("wait 1.5");
        // The score digits equal the frozen timer text padded with zeros to four places.
        Assert.Equal(Text("timer").PadLeft(4, '0'), Digits);
    }

    [Fact]
    public void ANewBestIsStoredReportedAndCongratulatedAndALowerScoreShowsTheBest()
    {
        Play();
        Do("wait 1.5");
        int best = PlayerPrefs.GetInt("Best");
        // A first run's score becomes the stored best, and it is sent to the leaderboard.
        Assert.Equal(Text("timer"), best.ToString());
        Assert.True(Find("cong").activeSelf);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: " + best, Printed);
        // Raising the best by one makes the next run, which dies at the same time, a lower score.
        // That run gets no congratulation, and the label shows the stored best.
        PlayerPrefs.SetInt("Best", best + 1);
        Do("click restart", "wait 4.5");
        Assert.Null(Find("cong"));
        Assert.Equal("Best: " + (best + 1), Text("lol"));
    }

    [Fact]
    public void LeaderboardSignsInOpensReadsBackAndSignsOutAndAFailedSignInIsLogged()
    {
        Open("menu");
        // A menu visit signs in and prints both log lines.
        Do("wait 0.02");
        Assert.Contains("All right", Printed);
        Assert.Contains("no network here", Printed);
        int read = -1;
        // The results arrive through a callback, so a wait is needed before reading them. Before
        // any submission the result is 0.
        LeaderboardEngine.GetResults(score => read = score);
        Do("wait 0.02");
        Assert.Equal(0, read);
        LeaderboardEngine.SetResult(9999999);
        LeaderboardEngine.GetResults(score => read = score);
        Do("wait 0.02");
        Assert.Equal(9999999, read);
        Do("click leaderboard");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 9999999", Printed);
        Assert.Contains("analytics OpenLeaderBord", Printed);
        Do("quit");
        Assert.Contains("signed out", Printed);

        // The second half resets the engine and makes sign-in fail, so the menu's log field shows
        // the failure text.
        Engine.Reset();
        PlayGamesPlatform.signInFails = true;
        Open("menu");
        Do("wait 0.02");
        Assert.Equal("Somesing Wron (((", Text("log"));
    }

    /// <summary>
    /// Plays until the saucer falls, then presses restart.
    /// </summary>
    void Restart()
    {
        // This takes 1.5 s to fall and die, then 3.04 s for the reload and the countdown.
        Do("wait 1.5", "click restart", "wait 3.04");
    }

    [Fact]
    public void RestartReloadsCountsAndShowsAnAdOnTheFifth()
    {
        Play();
        Restart();
        // The first restart reports restart=0.
        Assert.Contains("analytics Restart restart=0", Printed);
        Assert.Null(Find("gameOver"));
        Assert.NotNull(Find("saucer"));
        for (int i = 0; i < 3; i++)
        {
            Restart();
        }
        Assert.DoesNotContain("ad played", Printed);
        // This is the fifth restart overall, and it plays the ad and reports the video.
        Restart();
        Assert.Contains("ad played", Printed);
        Assert.Contains("analytics ShowVideo", Printed);
    }

    [Fact]
    public void EveryTwentiethRestartAsksForARatingInsteadOfRestarting()
    {
        Play();
        for (int i = 0; i < 19; i++)
        {
            Restart();
        }
        Assert.Null(Find("askPanel"));
        // On the twentieth click the rating panel opens and the scene is not reloaded, so gameOver
        // is still present.
        Do("wait 1.5", "click restart", "wait 0.1");
        Assert.NotNull(Find("askPanel"));
        Assert.NotNull(Find("gameOver"));
        Do("click rate");
        Assert.Contains("open https://play.google.com/store/apps/details?id=YOUR_APP_ID", Printed);
    }

    [Fact]
    public void RatingCountdownIsSavedAndLaterResetsItAndNeverStopsIt()
    {
        // Asking is enabled with two restarts to go, and one restart lowers the stored count to 1.
        PlayerPrefs.SetInt("Ask", 1);
        PlayerPrefs.SetInt("AskDellay", 2);
        Play();
        Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("AskDellay"));
        Do("wait 1.5", "click restart", "wait 0.1");
        Assert.NotNull(Find("askPanel"));
        Do("click later");
        Assert.Null(Find("askPanel"));
        Assert.Equal(20, PlayerPrefs.GetInt("AskDellay"));
        Evalution.dellay = 1;
        // With a delay of 1, the restart asks at once. "never" stores Ask as 0, and the next
        // restart then reloads without asking.
        Do("click restart", "wait 0.1", "click never", "click restart", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Ask"));
        Assert.Null(Find("gameOver"));
        // Clearing the static flag and lowering the delay still shows no panel, so the stored Ask
        // of 0 alone keeps the prompt off.
        Static<Evalution>("dontAsk", false);
        Open("main");
        Do("wait 3");
        Evalution.dellay = 1;
        Restart();
        Assert.Null(Find("askPanel"));
    }

    [Fact]
    public void MusicAndSoundSwitchesStoreTheSettingMuteTheSourcesAndSwapButtons()
    {
        Open("menu");
        Do("wait 0.02");
        // With music on, only the musicOff button exists, and the buttons swap when clicked.
        Assert.Null(Find("musicOn"));
        Do("click musicOff", "click soundOff");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Sound")));
        Assert.Null(Find("musicOff"));
        Assert.NotNull(Find("musicOn"));
        Open("main");
        // With sound off nothing is printed, but the energy still reaches 85, so the coin is still
        // collected.
        Do("wait 3.04", "hold 3");
        Assert.DoesNotContain("sound", Printed);
        Assert.Equal(85, Find<UfoMover>().GetCurentEnergy(), 0);
        Open("menu");
        Do("wait 0.02");
        Assert.Null(Find("soundOff"));
        Do("click musicOn");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.NotNull(Find("musicOff"));
    }

    [Fact]
    public void AnalyticsStartsAndSendsTheSessionSummaryOnQuit()
    {
        Play();
        Restart();
        Do("quit");
        Assert.Contains("GA dispatch", Printed);
        // The closing summary counts the restarts in this session, and here one restart gives
        // Restarts=1.
        Assert.Matches(@"analytics ApplicationClose Shows=0 Restarts=1 TotalTime=\d+\r?\n", Printed);
        Assert.Contains("GA event Button press/TotalRestarts/Restart from session/1", Printed);
    }

    [Fact]
    public void ExitQuitsAndLinkOpensTheAddress()
    {
        Open("menu");
        Do("click link");
        Assert.Contains("open http://ufogame.example", Printed);
        Do("click exit");
        // Exit sets the engine's quit flag and sends the closing analytics.
        Assert.True(Engine.quit);
        Assert.Contains("analytics ApplicationClose", Printed);
    }

    [Fact]
    public void SpriteAnimationWrapsAndTintReachesEveryChildSprite()
    {
        Open("kat_scene");
        SpriteRenderer kat = Find("katAnim").GetComponent<SpriteRenderer>();
        string frames = "";
        for (int i = 0; i < 4; i++)
        {
            // Frames advance every 0.08 s and wrap after kat2, back to kat0.
            Do("wait 0.08");
            frames += kat.sprite.name;
        }
        Assert.Equal("kat0kat1kat2kat0", frames);
        Open("main");
        // A colour set on the ColorSet reaches every SpriteRenderer under the hills within one
        // short wait.
        Find<ColorSet>().color = new Color(1, 0, 0, 1);
        Do("wait 0.02");
        Assert.All(Find("hills").GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal("(1, 0, 0, 1)", r.color.ToString()));
    }

    [Fact]
    public void NumbersPadThreeAndTwoDigitScores()
    {
        // The score is the time in hundredths, so 1.23 s gives 123 and 0.45 s gives 45, each
        // padded to four digits.
        foreach ((float time, string digits) in new[] { (1.23f, "0123"), (0.45f, "0045") })
        {
            // The engine is reset on each pass, but the stored preferences are not. The second
            // pass therefore sees the first pass's best.
            Engine.Reset();
            Play();
            Hover();
            Find<Timer>().curentTime = time;
            Find<UfoMover>().Death();
            Find<Timer>().stop = true;
            Do("wait 0.02");
            Assert.Equal(digits, Digits);
        }
    }

    [Fact]
    public void ATiedBestCountsAsARecord()
    {
        // A time of 5 s gives 500 hundredths, which equals the stored best and still counts as a
        // record.
        PlayerPrefs.SetInt("Best", 500);
        Play();
        Hover();
        Find<Timer>().curentTime = 5;
        Find<Timer>().stop = true;
        Find<UfoMover>().Death();
        Do("wait 0.02");
        Assert.NotNull(Find("cong"));
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 500", Printed);
    }

    [Fact]
    public void WorldFadeTakesTwentyFixedSteps()
    {
        Play();
        Hover();
        Find<WorldMashine>().NextWorld();
        // The fade is still in FS at 0.38 s and reaches SECOND by 0.40 s, which is twenty steps at
        // 0.02 s each.
        Do("wait 0.38");
        Assert.Equal(TestParalax.LayerState.FS, Find<TestParalax>().curentState);
        Do("wait 0.02");
        Assert.Equal(TestParalax.LayerState.SECOND, Find<TestParalax>().curentState);
    }

    [Fact]
    public void CowsMoveBackTwiceTheStepForTwiceAsLongThenDriftOn()
    {
        Play();
        Hover();
        Transform cows = Find("cows").transform;
        float x = cows.position.x;
        // MoveBack(2) shifts the cows left by 8 over about 4 s. After that they resume the
        // 0.25-per-second drift.
        Find<CowsGroup>().MoveBack(2);
        Do("wait 4.02");
        Assert.Equal(x - 8, cows.position.x, 0);
        x = cows.position.x;
        Do("wait 1");
        Assert.Equal(x + 0.25f, cows.position.x, 1);
    }

    [Fact]
    public void BirdGeneratorKeepsItsCountdownWhileStopped()
    {
        Play();
        Hover();
        Do("wait 3");
        // The generator has run 3 s, and pausing it for 10 s leaves its countdown untouched. The
        // bird then appears 1.9 to 2.1 s after resuming, close to the 5 s running delay seen in
        // the bird test.
        Find<BirdGenerator>().stop = true;
        Do("wait 10");
        Find<BirdGenerator>().stop = false;
        Do("wait 1.9");
        Assert.Null(Find("bird(Clone)"));
        Do("wait 0.2");
        Assert.NotNull(Find("bird(Clone)"));
    }
}
