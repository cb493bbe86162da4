using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new program, with its own PlayerPrefs file and the console's log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Host.Reset();
        Console.SetError(log);
    }

    public void Dispose() => File.Delete(Host.prefsFile);

    protected static GameController Game => GameController.instance;
    protected static gamePlayController Play => gamePlayController.instance;
    protected static GameObject Ball => GameObject.Find("red ball");
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static Button Btn(string name) => Find(name).GetComponent<Button>();
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static string Scene() => SceneManager.GetActiveScene().name;
    protected int Logged(string line) => log.ToString().Split(Environment.NewLine).Count(l => l == line);

    protected static void Load(string scene, int frames = 2)
    {
        SceneManager.LoadScene(scene);
        Host.Run(frames);
    }

    /// <summary>
    /// Starts the game at scene 0, as the example does.
    /// </summary>
    protected static void Start()
    {
        Scenes.Register();
        Load("MainMenu", 1);
    }

    /// <summary>
    /// Level 1 as a fresh run, picked in the level selection.
    /// </summary>
    protected static void Level1()
    {
        Start();
        Load("LevelForest", 1);
        Host.Click(Btn("Level1"));
        Host.Run(2);
    }

    /// <summary>
    /// A scene built by build, loaded after scene 0 so that GameController and soundManger exist.
    /// </summary>
    protected static void Scene(Action build, int frames = 2)
    {
        Start();
        Host.AddScene("test", build);
        Load("test", frames);
    }

    /// <summary>
    /// A level object with the parts most level scripts expect: a collider, a body and an animator.
    /// </summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        return go;
    }

    protected static void Touch(GameObject a, GameObject b) => Host.Trigger(a, b, Contact.Enter);
    protected static void Hit(GameObject a, GameObject b) => Host.Collide(a, b, Contact.Enter);

    /// <summary>
    /// The ball touches the level's hazard, and the lost panel opens.
    /// </summary>
    protected static void Die()
    {
        Touch(Ball, Find("spikes"));
        Host.Run(40);
    }
}
