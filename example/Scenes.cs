/*
 * Builds every scene of the game in code. Register maps each scene name to a builder through
 * Host.AddScene. Each builder creates GameObjects, adds the game's components and fills their
 * public fields and button listeners, so the scripts find what a saved scene would give them. The
 * helpers Child, Place, Panel, Ui and Button make the objects, and Serialize reaches non-public
 * fields by reflection. MainMenu creates GameController and soundManger, which scripts in later
 * scenes reach through their static instance fields.
 */
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built from the real classes with the objects and fields that a Unity scene
/// would hold. Blank sprites and clips stand in for the missing art and sound.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("LevelForest", LevelForest);
        // Level1 and Level2 share one builder. levelSelectController loads "Level" + number, so of
        // the level buttons only 1 and 2 reach a scene.
        Host.AddScene("Level1", () => Level(1));
        Host.AddScene("Level2", () => Level(2));
    }

    /// <summary>
    /// Scene 0: the objects that last across scenes, the music and the main menu.
    /// </summary>
    public static void MainMenu()
    {
        new GameObject("GameController").AddComponent<GameController>();
        var sounds = new GameObject("soundManger").AddComponent<soundManger>();
        // Each AudioClip field of soundManger gets a blank clip named after the field, so a
        // PlayOneShot call gets a non-null clip whose name tells which sound it was.
        foreach (var field in typeof(soundManger).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(sounds, new AudioClip { name = field.Name });
            }
        }
        var music = Music();
        // Here the music button calls BGMusicButton, while Level wires its music button to
        // MusicButton.
        Button("music", music.BGMusicButton);
        var menu = new GameObject("mainMenuController").AddComponent<mainMenuController>();
        // LevelPanel gets an Animator because Program's screen shows this panel only once its
        // animator state is Mlevel.
        menu.panel = new GameObject("LevelPanel");
        menu.panel.AddComponent<Animator>();
        Button("Play", menu.PlayButton, menu.panel);
        Button("Forest", menu.Forest, menu.panel);
        Button("Fortress", menu.Fortress, menu.panel);
        Button("reset", menu.reset);
        Button("rate", menu.rateBtn);
    }

    public static void LevelForest()
    {
        var music = Music();
        Button("music", music.BGMusicButton);
        var select = new GameObject("levelSelect").AddComponent<levelSelectController>();
        for (int level = 1; level < 30; level++)
        {
            // number is copied on each pass because a C# for loop shares one variable. Capturing
            // level itself would make every button call LoadLevel(30).
            int number = level;
            Button("Level" + level, () => select.LoadLevel(number));
        }
    }

    public static void Level(int number)
    {
        // The tag lets Camera.main find this camera.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<cameraFollow>();
        follow.maxX = 200;

        // The Player tag is what checkPoint, levelEnd, pickupScript and waterUpSwitch compare
        // against.
        var ball = new GameObject("red ball") { tag = "Player" };
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        var player = ball.AddComponent<playerScript>();
        // Child sets the parent before the local position, so gcheck sits 0.4 below the ball's
        // centre.
        player.gcheck = Child("gcheck", ball, new Vector3(0, -0.4f)).transform;
        player.deathParticale = Host.Prefab("deathParticale");

        // The ground is the one solid collider. It is centred at x 100 and is 400 wide, so it
        // spans x -100 to 300 under the whole course.
        var ground = Place("ground", "Untagged", new Vector3(100, -1), false);
        ground.layer = LayerMask.NameToLayer("Ground");
        ground.GetComponent<BoxCollider2D>().size = new Vector2(400, 1);
        // The trigger objects lie along x at 5, 10, 15 and 30. Star1 is the key that pickupScript
        // checks in Start, so a star taken before a checkpoint retry stays hidden.
        Place("star", "Star", new Vector3(5, 0)).AddComponent<pickupScript>().key = "Star1";
        Place("checkpoint", "Untagged", new Vector3(10, 0)).AddComponent<checkPoint>();
        Place("spikes", "Deadly", new Vector3(15, 0));
        Place("finish", "Untagged", new Vector3(30, 0)).AddComponent<levelEnd>();

        var game = new GameObject("gamePlayController").AddComponent<gamePlayController>();
        game.starText = Ui<Text>("starText");
        game.liveText = Ui<Text>("liveText");
        game.lifeIcon = Ui<Image>("lifeIcon");
        game.leftBtn = Button("LeftBtn", null);
        game.RightBtn = Button("RightBtn", null);
        game.JumpBtn = Button("JumpBtn", null);
        foreach (var button in new[] { game.leftBtn, game.RightBtn, game.JumpBtn })
        {
            button.gameObject.AddComponent<Joystick>();
        }
        game.pauseBtn = Button("pauseBtn", game.PauseGame);

        // Panels start inactive, and GameObject.Find only returns active objects, so buttons
        // inside a panel cannot be found until the game shows it.
        game.PausePanel = Panel("PausePanel");
        game.pauseTImeloadedLevelText = Ui<Text>("levelName", game.PausePanel);
        Button("resume", game.ResumeGame, game.PausePanel);
        Button("pauseCheckPoint", game.pauseReloadLastCheckPoint, game.PausePanel);
        Button("pauseMenu", game.goToMenU, game.PausePanel);

        game.LostPanel = Panel("LostPanel");
        game.loseTimeLiveText = Ui<Text>("lifeLeft", game.LostPanel);
        game.checkPointBtn = Button("checkPointBtn", game.reloadLastCheckPoint, game.LostPanel);
        game.watchVdoBtn = Button("watchVdoBtn", null, game.LostPanel);
        game.videoHighliter = Ui<Image>("videoHighliter", game.LostPanel);
        game.Cplock = Ui<Image>("Cplock", game.LostPanel);
        Button("retry", game.ReloadLevel, game.LostPanel);
        Button("menu", game.goToMenU, game.LostPanel);

        game.WinPanel = Panel("WinPanel");
        game.winRetryBtn = Button("winRetryBtn", game.ReloadLevel, game.WinPanel);
        game.winMenuBtn = Button("winMenuBtn", game.goToMenU, game.WinPanel);
        game.winNextlvlbtn = Button("winNextlvlbtn", game.NextLevel, game.WinPanel);
        // The medals sit at local x -2, 0 and 2 inside WinPanel and start hidden.
        game.gold = Child("gold", game.WinPanel, new Vector3(-2, 0));
        game.silver = Child("silver", game.WinPanel, new Vector3(0, 0));
        game.bronce = Child("bronce", game.WinPanel, new Vector3(2, 0));
        foreach (var medal in new[] { game.gold, game.silver, game.bronce })
        {
            medal.SetActive(false);
        }
        game.winGParticale = Host.Prefab("winGParticale");
        game.winSParticale = Host.Prefab("winSParticale");
        game.winBParticale = Host.Prefab("winBParticale");

        var music = Music();
        Button("music", music.MusicButton);
    }

    /// <summary>
    /// The background music, with its button's two blank sprites, set as the Inspector sets
    /// BgAudioSourse's serialized private fields.
    /// </summary>
    static BgAudioSourse Music()
    {
        var music = new GameObject("BgAudioSourse");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        var script = music.AddComponent<BgAudioSourse>();
        Serialize(script, "musicBtn", Button("musicBtn", null, music));
        Serialize(script, "musicBtnSprites", new[] { new Sprite { name = "musicOn" }, new Sprite { name = "musicOff" } });
        return script;
    }

    /// <summary>
    /// The field name must match a field declared on the target's own type. Otherwise GetField
    /// returns null and SetValue throws a NullReferenceException.
    /// </summary>
    public static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    /// <summary>
    /// With a null parent, the local position is the world position.
    /// </summary>
    static GameObject Child(string name, GameObject parent, Vector3 position)
    {
        var child = new GameObject(name);
        child.transform.parent = parent?.transform;
        child.transform.localPosition = position;
        return child;
    }

    /// <summary>
    /// Objects are triggers unless told otherwise, so OnTriggerEnter2D scripts receive the contact.
    /// </summary>
    static GameObject Place(string name, string tag, Vector3 position, bool isTrigger = true)
    {
        var go = Child(name, null, position);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>().isTrigger = isTrigger;
        return go;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.AddComponent<Animator>();
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// Each UI element sits at its parent's origin.
    /// </summary>
    static T Ui<T>(string name, GameObject parent = null) where T : Component, new() => Child(name, parent, new Vector3()).AddComponent<T>();

    /// <summary>
    /// A button with its Image, wired to onClick when one is given.
    /// </summary>
    static Button Button(string name, UnityAction onClick, GameObject parent = null)
    {
        var button = Ui<Image>(name, parent).gameObject.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }
}
