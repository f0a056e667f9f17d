// The start: the host's part of the game. It holds the scenes of the build as the editor would,
// and reads the player's input, one command a line: "click NAME", "tap" or "wait SECONDS".
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EZCameraShake;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// One frame is 0.02 seconds of game time before Time.timeScale scales it, so "wait 1" runs
    /// Math.Round(1 / 0.02) = 50 frames and "wait 0.5" runs 25.
    /// </summary>
    const float Step = 0.02f;

    public static void Main()
    {
        // The array index is the build index that LoadScene takes and Screen prints: 0 menu, 1
        // game, 2 game over, 3 info.
        Engine.scenes = new Action[] { Menu, Game, GameOver, Info };
        SceneManager.LoadScene(0);
        // LoadScene only records the wanted scene; this first frame builds the menu and wakes its
        // behaviours, so the first screen already lists them.
        Engine.Frame(Step);
        Console.WriteLine(Screen());
        // Reading stops at end of input or once Application.Quit has raised the quit flag.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line));
    }

    // Runs one command and tells what the screen shows after it.
    public static string Do(string command)
    {
        // Commands are tried in order: exact "tap", then "wait " with seconds, then a click on an
        // active button. "wait 0" runs no frame and just reports the screen.
        if (command == "tap")
        {
            // The tap flag is up for this one frame only, so a mouse-down check sees a single
            // press per "tap" command.
            Engine.tap = true;
            Engine.Frame(Step);
            Engine.tap = false;
        }
        else if (command.StartsWith("wait "))
            for (int n = (int)Math.Round(float.Parse(command[5..], CultureInfo.InvariantCulture) / Step); n > 0; n--)
                Engine.Frame(Step);
        else if (Object.FindObjectsOfType<Button>().FirstOrDefault(b => "click " + b.name == command) is { } button)
        {
            // The first active button whose name matches wins; buttons under an inactive parent
            // are not found. The frame after the click lets a scene load asked for by the handler
            // happen before the screen is read.
            button.onClick();
            Engine.Frame(Step);
        }
        else
            Console.WriteLine("nothing to " + command);
        // An unknown command prints a note and runs no frame, yet still returns the screen.
        return Screen();
    }

    /// <summary>
    /// One line in four fields split by "|": the scene index, each active Text as name=text, each
    /// active Button in brackets and each active collider's name with its world position, e.g.
    /// "Player(0, 0.25, 0)". Prefabs and objects under an inactive parent are left out.
    /// </summary>
    static string Screen() =>
        $"scene {Engine.scene} | "
        + string.Join(" ", Object.FindObjectsOfType<Text>().Select(t => t.name + "=" + t.text)) + " | "
        + string.Join(" ", Object.FindObjectsOfType<Button>().Select(b => $"[{b.name}]")) + " | "
        + string.Join(" ", Object.FindObjectsOfType<Collider2D>().Select(c => c.name + c.transform.position));

    static void Menu()
    {
        var ui = Make<UImanager>("UI");
        AddButton("Play", ui.Onplayclick);
        AddButton("Info", ui.OnInfoClick);
        AddButton("Exit", ui.OnExitclick);
        AddButton("Rate", Make<SocialNetwork>("Social").OnRatePressed);
        Make<ADmanagerUnity>("Ads");
        var audio = Make<AudioManager>("Audio");
        audio.backAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.backAudio.clip = Clip("music");
        audio.backAudio.playOnAwake = true;
        // As a child of the audio object, the button shares its active state and, in this engine,
        // whether it outlives a scene change.
        AddButton("Music", audio.OnMusicClick).transform.parent = audio.transform;
    }

    static void Game()
    {
        Make<CameraShaker>("Camera");
        Scores();
        var ui = Make<UImanager>("UI");
        AddButton("Pause", ui.Onpauseclick);
        var pause = new GameObject("PauseMenu");
        // The pause menu goes into the UImanager's private field before its buttons are moved
        // under it.
        Set(ui, "pauseMenuUI", pause);
        foreach (var b in new[] { AddButton("Resume", ui.OnResumeclick), AddButton("Home", ui.OnHomeclick), AddButton("Restart", ui.Restart) })
            b.transform.parent = pause.transform;
        // Deactivated only after its three buttons are parented, so all three stay hidden until
        // the menu is shown.
        pause.SetActive(false);

        // With no root, the player box becomes a prefab of its own: a solid collider at the
        // origin, handed to the spawner below.
        var player = Box("Player", "Player", null, 0, 0, false);
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        var source = player.AddComponent<AudioSource>();
        player.AddComponent<PlayerSwapUPandDown>().playerswap = Clip("swap");
        var collisions = player.AddComponent<PlayerCollisionManager>();
        // One particle prefab serves all three particle fields.
        collisions.deathparticles = collisions.ScoreParticles = collisions.ScoreParticles2 = Prefab("Particles");
        collisions.FloatingTextscore1 = FloatingText("+1");
        collisions.FloatingTextscore2 = FloatingText("+5");
        collisions.clip2 = Clip("score");
        collisions.clip3 = Clip("bonus");
        collisions.sourec3 = source;
        var spawner = Make<PlayerandLinespawner>("Spawner");
        Set(spawner, "playerprefab", player);
        Set(spawner, "Line", Prefab("Line"));

        // Ten obstacles, enemy and square in opposite lanes; the tenth also carries a bonus.
        var obstacles = Make<InfiniteObstcles>("Obstacles");
        obstacles.ObstalePrefabs = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var root = Prefab("Obstacle");
            root.AddComponent<MoveObstacle>().r = root;
            // Lanes alternate: for even i the enemy sits at y 0.25 and the square at -0.25, for
            // odd i the other way round. Only i == 9 adds a bonus trigger two units to the right,
            // in the square's lane.
            float lane = i % 2 == 0 ? 0.25f : -0.25f;
            Box("Enemy", "Enemy", root, 0, lane, false);
            Box("Square", "Score", root, 0, -lane, true).AddComponent<ScoreObstacle>();
            if (i == 9)
                Box("Bonus", "Score2", root, 2, -lane, true).AddComponent<FiveplusScore>();
            obstacles.ObstalePrefabs[i] = root;
        }
    }

    static void GameOver()
    {
        Scores();
        var ui = Make<UImanager>("UI");
        AddButton("Retry", ui.OnRetryClick);
        AddButton("Home", ui.OnHomeclick);
        Make<ScoreControl>("ScoreControl");
    }

    static void Info() => AddButton("Back", Make<UImanager>("UI").BackClick);

    static void Scores()
    {
        var counter = Make<ScoreCounter>("ScoreCounter");
        counter.centreScore = Label("Score");
        counter.highScore = Label("HighScore");
        counter.gameOver_score = Label("GameOverScore");
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// A prefab is skipped by frame updates and by every find, so it shows up only once
    /// instantiated.
    /// </summary>
    static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

    static Text Label(string name, string text = "0")
    {
        var label = Make<Text>(name);
        label.text = text;
        return label;
    }

    static Button AddButton(string name, Action onClick)
    {
        var button = Make<Button>(name);
        button.onClick = onClick;
        return button;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The floating label is kept as a prefab so that it appears only in copies.
    /// </summary>
    static GameObject FloatingText(string text)
    {
        var floating = Label("FloatingText", text).gameObject;
        floating.prefab = true;
        floating.AddComponent<FloatingTextDestroy>();
        return floating;
    }

    // A box the size of a square; the player is a prefab of its own.
    static GameObject Box(string name, string tag, GameObject root, float x, float y, bool trigger)
    {
        // Without a root the box is its own prefab; with one it is a live child placed relative to
        // the root. Each box is 0.4 by 0.4, so two boxes overlap when their centres are less than
        // 0.4 apart on both axes.
        var box = root == null ? Prefab(name) : new GameObject(name);
        box.tag = tag;
        if (root != null) box.transform.parent = root.transform;
        box.transform.localPosition = new Vector3(x, y, 0);
        var collider = box.AddComponent<Collider2D>();
        collider.isTrigger = trigger;
        collider.size = new Vector3(0.4f, 0.4f, 0);
        return box;
    }

    // What the inspector sets on a private [SerializeField] field.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
