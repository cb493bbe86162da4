using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads scene 0, then plays one command a line from standard input and writes after
/// each one what a player would see. It stops at the end of the input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Run(1);
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(Play(line.Trim()) ? Screen() : "cannot read: " + line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// run N | click NAME | press NAME | release NAME | key left, right, none or jump | touch NAME |
    /// hit NAME | video watch or close. False for a line it cannot read.
    /// </summary>
    static bool Play(string line)
    {
        var words = line.Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        var target = GameObject.Find(name);
        var ball = GameObject.Find("red ball");
        var axes = new[] { "left", "none", "right" };
        switch (words[0])
        {
            case "run" when int.TryParse(name, out int frames) && frames >= 0:
                Host.Run(frames);
                return true;
            case "click" when target?.GetComponent<Button>() != null:
                Host.Click(target.GetComponent<Button>());
                return true;
            case "press" when target != null:
                Host.Press(target);
                return true;
            case "release" when target != null:
                Host.Release(target);
                return true;
            case "key" when name == "jump":
                Host.Key(KeyCode.Space);
                return true;
            case "key" when axes.Contains(name):
                Host.Axis(Array.IndexOf(axes, name) - 1);
                return true;
            case "touch" when target != null && ball != null:
                Host.Trigger(ball, target, Contact.Enter);
                return true;
            case "hit" when target != null && ball != null:
                Host.Collide(ball, target, Contact.Enter);
                return true;
            case "video" when name == "watch" || name == "close":
                Host.EndVideo(name == "watch");
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// The scene, the texts on screen, the open panel (with the animation it played) and the ball.
    /// The main menu's level panel is open once it has played Mlevel.
    /// </summary>
    static string Screen()
    {
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "").Select(t => t.text);
        var panels = UnityEngine.Object.FindObjectsOfType<Animator>()
            .Where(a => a.gameObject.name.EndsWith("Panel") && (a.gameObject.name != "LevelPanel" || a.state == "Mlevel"))
            .Select(a => a.gameObject.name + (a.state == null ? "" : " (" + a.state + ")"));
        var ball = GameObject.Find("red ball");
        return $"[{SceneManager.GetActiveScene().name}] {string.Join(" | ", texts)} | panel: {string.Join(", ", panels.DefaultIfEmpty("-"))} | ball: {(ball == null ? "-" : ball.transform.position.ToString())}";
    }
}
