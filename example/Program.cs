// The host's part, which Unity plays for the real game: it builds each scene that the game loads
// by name from the game's classes (Unity's scene files are not written; the sprites and sounds
// are blank placeholders), opens "splash", and runs typed commands, one a line:
// wait S, hold S (with the screen held), click NAME, show, quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of game time in one Frame; Run turns a command's seconds into a count of such
    /// frames, so wait 1 runs 50 frames.
    /// </summary>
    public const float Step = 0.02f;

    static void Main()
    {
        // Register has to come first: LoadScene only queues the name, and its builder is looked up
        // when the first wait or hold ends a frame, so show before that prints no objects.
        Register();
        SceneManager.LoadScene("splash");
        string line;
        // Reading stops at end of input, or once a command or code run during its frames has set
        // Engine.quit through Application.Quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        // At end of input without a quit, Application.Quit still sends OnApplicationQuit; after a
        // quit it is skipped so that message is not sent twice.
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }

    public static void Command(string line)
    {
        // At most two words: the command, then the rest of the line, so a button name may hold
        // spaces.
        string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        float s = 0;
        // A second word must parse as a number in the invariant culture, so 0.5 reads the same on
        // every machine; wait or hold without a valid number falls to the unknown-command message.
        bool timed = w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s);
        if (timed && w[0] == "wait")
        {
            Run(s);
        }
        else if (timed && w[0] == "hold")
        {
            // Every frame of the run sees the screen pressed, since GetMouseButton returns held;
            // clearing it afterwards keeps later waits unpressed.
            Input.held = true;
            Run(s);
            Input.held = false;
        }
        else if (w.Length == 2 && w[0] == "click")
        {
            // Find gives the first active object of that name, so a button under a hidden panel
            // cannot be clicked; the ?. yields null both for no object and for one without a
            // Button.
            Button b = GameObject.Find(w[1])?.GetComponent<Button>();
            if (b == null)
            {
                Console.WriteLine("no button " + w[1]);
            }
            b?.Press();
        }
        else if (line == "show")
        {
            // The whole line is compared, so show or quit with anything after them counts as
            // unknown.
            Engine.Render();
        }
        else if (line == "quit")
        {
            Application.Quit();
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    static void Run(float seconds)
    {
        // Frames are seconds / Step rounded to the nearest whole count, so hold 0.3 runs 15 frames
        // and a zero or negative time runs none; a frame that quits ends the run early.
        for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++)
        {
            Engine.Frame(Step);
        }
    }

    public static void Register()
    {
        // Each name must match one given to LoadScene; an unregistered name throws when the frame
        // ends, because the builder lookup uses the dictionary indexer.
        SceneManager.Register("splash", Splash);
        SceneManager.Register("menu", Menu);
        SceneManager.Register("loading", () => Make("loading", 0, 0).AddComponent<Loading>());
        SceneManager.Register("kat_scene", KatScene);
        SceneManager.Register("main", Main_);
    }

    static void Splash()
    {
        Make("splash", 0, 0, null, "logo").AddComponent<SplashScreen>().levelName = "menu";
    }

    static void Menu()
    {
        Make("menu", 0, 0, null, "title").AddComponent<MainOrientation>();
        GameObject log = Make("log", 0, 5);
        log.AddComponent<Log>().logText = Make("logText", 0, 0, log.transform).AddComponent<Text>();
        GameObject analytics = Make("analytics", 0, 0);
        analytics.AddComponent<Analytics>().googleAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();
        Make("leaderboardEngine", 0, 0).AddComponent<LeaderboardEngine>();
        Button<LoadingScene>("play", 0, 0, null, l => l.LoadScene("loading"));
        // musicOff and musicOn share the spot (-1, -2) and both call SetMute on their own
        // component; mute starts true only on the Off one.
        MusicButton musicOff = Button<MusicButton>("musicOff", -1, -2, null, m => m.SetMute());
        musicOff.mute = true;
        // Pair adds its listeners after Button added the press one, so a click runs SetMute first
        // and then swaps which of the two is shown.
        Pair(musicOff, Button<MusicButton>("musicOn", -1, -2, null, m => m.SetMute()));
        SoundButton soundOff = Button<SoundButton>("soundOff", 1, -2, null, m => m.SetMute());
        soundOff.mute = true;
        Pair(soundOff, Button<SoundButton>("soundOn", 1, -2, null, m => m.SetMute()));
        Button<LeaderBut>("leaderboard", 0, -3, null, b => b.ShowBord());
        Button<ExitBut>("link", -1, -4, null, b => b.OpenUrl("http://ufogame.example"));
        Button<ExitBut>("exit", 1, -4, null, b => b.Exit());
    }

    static void KatScene()
    {
        Make("kat", 0, 0).AddComponent<Kat>().f = 3;
        Make("katAnim", 0, 0, null, "kat0").AddComponent<BaseAnim>().sprites = new[] { Blank("kat0"), Blank("kat1"), Blank("kat2") };
    }

    static void Main_()
    {
        GameObject camera = Make("camera", 0, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        camera.AddComponent<MusicObject>();

        GameObject background = Make("background", 0, 0);
        TestParalax paralax = background.AddComponent<TestParalax>();
        background.AddComponent<Animator>();
        paralax.mainLayer = new[] { new Material(), new Material() };
        paralax.secondaryLayer = new[] { new Material(), new Material() };
        paralax.speed = 0.1f;
        Make("worlds", 0, 0).AddComponent<WorldMashine>();
        Make("moverTime", 0, 0).AddComponent<MoverTimeControl>();
        GameObject hills = Make("hills", 0, -4);
        hills.AddComponent<ColorSet>().color = new Color(0.6f, 0.8f, 1, 1);
        Make("hill", -4, 0, hills.transform, "hill");
        Make("hill", 4, 0, hills.transform, "hill");

        GameObject saucer = Make("saucer", 0, 0, null, "ufo");
        saucer.tag = "Player";
        // The engine applies gravity only to bodies that are not kinematic; this is also the only
        // Rigidbody2D built here, so every trigger pair in this scene includes the saucer.
        saucer.AddComponent<Rigidbody2D>().isKinematic = true;
        saucer.AddComponent<Collider2D>();
        UfoMover mover = saucer.AddComponent<UfoMover>();
        GameObject ground = Make("ground", 0, -5);
        // A 100 by 1 box centred at y -5: a 1 by 1 saucer touches it when |dy| * 2 < 2, once its
        // centre drops below y -4.
        ground.AddComponent<Collider2D>().size = new Vector2(100, 1);
        ground.AddComponent<DeathTrigger>();

        GameObject cows = Make("cows", -8, -3);
        cows.AddComponent<CowsGroup>().speed = 0.25f;
        for (int i = 0; i < 2; i++)
        {
            GameObject cow = Make("cow", -1.5f * i, 0, cows.transform, "cow");
            // A 1 by 12 box around y -3, so the saucer meets a cow at any height between -9.5 and
            // 3.5 once their x centres are less than 1 apart.
            cow.AddComponent<Collider2D>().size = new Vector2(1, 12);
            cow.AddComponent<DeathTrigger>();
            cow.AddComponent<AudioSource>().clip = new AudioClip { name = "moo" };
            cow.AddComponent<SoundObject>();
            cow.AddComponent<CowAudio>();
        }

        // Built as an asset, it is not among the scene's objects and gets no messages; only a copy
        // made by Instantiate would enter the scene.
        var bird = new GameObject("bird", true);
        bird.AddComponent<SpriteRenderer>().sprite = Blank("bird0");
        bird.AddComponent<BaseAnim>().sprites = new[] { Blank("bird0"), Blank("bird1") };
        TestMover flight = bird.AddComponent<TestMover>();
        flight.speed = 3;
        flight.ignor = true;
        bird.AddComponent<Collider2D>();
        bird.AddComponent<DeathTrigger>();
        GameObject birds = Make("birdGenerator", 0, 0);
        BirdGenerator generator = birds.AddComponent<BirdGenerator>();
        generator.bird = bird;
        generator.spawnPoints = new[] { Make("spawn", 12, 0, birds.transform), Make("spawn", 12, 3, birds.transform) };
        // dellay is private, so it is written by reflection; a misspelt name makes GetField return
        // null and SetValue throw.
        Set(generator, "dellay", 5f);
        generator.stop = true;
        birds.AddComponent<AudioSource>().clip = new AudioClip { name = "coin" };
        birds.AddComponent<SoundObject>();
        foreach (Vector3 p in new[] { new Vector3(6, 3, 0), new Vector3(14, 3, 0), new Vector3(22, 1, 0) })
        {
            GameObject coin = Make("coin", p.x, p.y, null, "coin");
            coin.AddComponent<Collider2D>();
            coin.AddComponent<Coin>();
            coin.AddComponent<TestMover>().speed = 2;
        }

        GameObject timer = Make("timer", 0, 4.5f);
        timer.AddComponent<Text>();
        timer.AddComponent<Timer>().stop = true;
        GameObject countdown = Make("countdown", 0, 2);
        countdown.AddComponent<Starter>().text = countdown.AddComponent<Text>();
        // The inner Make runs first, so energyBar exists at (0, 4) and energy is its child at the
        // same place.
        Make("energy", 0, 0, Make("energyBar", 0, 4).transform, "energy").AddComponent<EnergyScale>();
        PowerButton power = Button<PowerButton>("power", 7, -4, null, b => b.DoublePower());
        power.dellay = 5;
        power.scale = Make("powerScale", 0, 0, power.transform).AddComponent<Image>();
        power.scale.gameObject.AddComponent<Animator>();

        GameObject rating = Make("rating", 0, 0);
        Evalution evalution = rating.AddComponent<Evalution>();
        // The panel starts hidden, and its three buttons are its children, so they stay hidden and
        // out of Find's reach until something shows it.
        evalution.AskPanel = Make("askPanel", 0, 0, rating.transform, "askPanel");
        evalution.AskPanel.SetActive(false);
        // Text only fills Button's type slot here; the press ignores it and calls evalution.
        Button<Text>("later", -2, -1, evalution.AskPanel.transform, t => evalution.AskMeLater());
        Button<Text>("never", 0, -1, evalution.AskPanel.transform, t => evalution.DontAskAgain());
        Button<Text>("rate", 2, -1, evalution.AskPanel.transform, t => evalution.Evalut());

        GameObject over = Make("gameOver", 0, 0, null, "gameOver");
        over.SetActive(false);
        // Its children hide with it, so score, record and the buttons below stay hidden until
        // Death shows the panel.
        mover.gameOverPanel = over;
        Numbers numbers = Make("score", 0, 2, over.transform).AddComponent<Numbers>();
        numbers.nums = new Sprite[10];
        numbers.imgs = new Image[4];
        for (int i = 0; i < 10; i++)
        {
            numbers.nums[i] = Blank(i.ToString());
        }
        for (int i = 0; i < 4; i++)
        {
            numbers.imgs[i] = Make("digit" + i, i - 1.5f, 0, numbers.transform).AddComponent<Image>();
        }
        Record record = Make("record", 0, 1, over.transform).AddComponent<Record>();
        record.lolStr = "Best: {0}";
        record.lol = Make("lol", 0, 0, record.transform);
        record.lol.SetActive(false);
        Make("lolText", 0, 0, record.lol.transform).AddComponent<Text>();
        record.cong = Make("cong", 0, 0, record.transform, "newRecord");
        record.cong.SetActive(false);
        Make("stops", 0, 0, over.transform).AddComponent<Stops>();
        Button<LoadingScene>("restart", -2, -2, over.transform, l => l.ReloadLevel());
        Button<LoadingScene>("toMenu", 0, -2, over.transform, l => l.LoadScene("menu"));
        Button<LeaderBut>("board", 2, -2, over.transform, b => b.ShowBord());
    }

    static GameObject Make(string name, float x, float y, Transform parent = null, string sprite = null)
    {
        var g = new GameObject(name);
        // Parent before position: the parent setter keeps the world position, so setting
        // localPosition first would leave local (x, y) minus the parent's position.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        if (sprite != null)
        {
            g.AddComponent<SpriteRenderer>().sprite = Blank(sprite);
        }
        return g;
    }

    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// A button on its own object, with the component T that its press calls, as the inspector
    /// would wire its onClick.
    /// </summary>
    static T Button<T>(string name, float x, float y, Transform parent, Action<T> press) where T : Component, new()
    {
        GameObject g = Make(name, x, y, parent);
        g.AddComponent<Image>();
        T t = g.AddComponent<T>();
        // The lambda captures t, so each button's press reaches the component on its own object.
        g.AddComponent<Button>().onClick.AddListener(() => press(t));
        return t;
    }

    /// <summary>
    /// An off/on pair in one place: a press hides the pressed button and shows the other.
    /// </summary>
    static void Pair<T>(T off, T on) where T : Component
    {
        off.GetComponent<Button>().onClick.AddListener(() => { off.gameObject.SetActive(false); on.gameObject.SetActive(true); });
        on.GetComponent<Button>().onClick.AddListener(() => { on.gameObject.SetActive(false); off.gameObject.SetActive(true); });
    }

    /// <summary>
    /// Sets a private serialized field, as Unity's inspector does.
    /// </summary>
    static void Set(object o, string field, object value)
    {
        o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, value);
    }
}
