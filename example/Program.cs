/*
 * Stands in for the Unity player. The constructor resets Engine, builds the bootstrap object once
 * and opens the menu. Main then hands each line of standard input to Run until a quit command, the
 * end of input or a quit request from the game. Commands that change scenes, input or contacts end
 * with Engine.Frame, so the game's scripts react before the next line is read; wait advances time
 * instead, and show only prints. Draw and Contact fill the Input fields and call SendMessage in
 * place of a real mouse and physics engine, and the kept boot object is handed to every gameplay
 * scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does what Unity does for the game (loads the scenes, feeds input and contacts, runs
/// frames), driven by commands read one a line. See the README for the commands.
/// </summary>
public class Host
{
    public GameObject boot;

    public Host()
    {
        Engine.Reset();
        Engine.Build(() => boot = Scenes.Bootstrap());
        Run("menu");
    }

    public static void Main()
    {
        var host = new Host();
        string line;
        // Checking quitRequested first stops the loop before another line is read; a null from
        // ReadLine means input has ended.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && host.Run(line)) { }
    }

    /// <summary>Runs one command; false when the example should end.</summary>
    public bool Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line is skipped and keeps the loop going.
        if (w.Length == 0) return true;
        try
        {
            switch (w[0])
            {
                case "quit":
                    return false;
                case "menu":
                    Engine.LoadScene(Scenes.MainMenu);
                    Engine.Frame();
                    break;
                case "play":
                    // The level number goes into Func before the scene is built and its first
                    // frame runs, so scripts that start in that frame can read it.
                    Func._instance.LevelSelect = int.Parse(w[1]);
                    Engine.LoadScene(() => Scenes.GamePlay(boot));
                    Engine.Frame();
                    break;
                case "click":
                    Find(w[1]).SendMessage(w[2]);
                    Engine.Frame();
                    break;
                // Only "key escape" matches; any other key falls through to default and is
                // reported as the unknown command "key".
                case "key" when w.Length == 2 && w[1] == "escape":
                    Input.keysDown.Add(KeyCode.Escape);
                    Engine.Frame();
                    break;
                case "draw":
                    Draw(w.Skip(1).Select(Point).ToArray());
                    break;
                case "contact":
                    Contact(w[1], Find(w[2]), Find(w[3]));
                    Engine.Frame();
                    break;
                case "wait":
                    Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("error: unknown command " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return !Application.quitRequested;
    }

    /// <summary>An active object by name; NAME#N is the N-th of that name, counting from 0.</summary>
    static GameObject Find(string name)
    {
        string[] parts = name.Split('#');
        // For "Ball#1" the index is 1, so the second active Ball is returned; a plain "Ball" takes
        // the first.
        int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        return Engine.ActiveObjects().Where(g => g.name == parts[0]).Skip(index).FirstOrDefault()
            ?? throw new ArgumentException("no active object named " + name);
    }

    static Vector3 Point(string text)
    {
        string[] xy = text.Split(',');
        return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
    }

    /// <summary>Mouse down at the first point, one frame a point, up at the last.</summary>
    static void Draw(Vector3[] points)
    {
        // With no points the loop is skipped and only the release frame runs.
        for (int i = 0; i < points.Length; i++)
        {
            Input.mousePosition = points[i];
            Input.mouseDown = i == 0;
            Input.mouseHeld = true;
            Input.mouseUp = false;
            Engine.Frame();
        }
        Input.mouseDown = Input.mouseHeld = false;
        Input.mouseUp = true;
        Engine.Frame();
        // Cleared after the release frame so later frames do not see another release.
        Input.mouseUp = false;
    }

    /// <summary>Sends On{KIND}2D to A about B and to B about A.</summary>
    static void Contact(string kind, GameObject a, GameObject b)
    {
        string[] kinds = { "TriggerEnter", "TriggerStay", "TriggerExit", "CollisionEnter", "CollisionStay", "CollisionExit" };
        if (!kinds.Contains(kind)) throw new ArgumentException("unknown contact " + kind);
        a.SendMessage("On" + kind + "2D", About(kind, b));
        b.SendMessage("On" + kind + "2D", About(kind, a));
    }

    static object About(string kind, GameObject other)
    {
        // Triggers pass the other object's Collider2D, adding one to it if it has none.
        if (kind.StartsWith("Collision")) return new Collision2D(other);
        return other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>();
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    static void Show()
    {
        foreach (GameObject g in Engine.ActiveObjects())
            foreach (Component c in g.GetComponents<Component>())
            {
                string what = c switch
                {
                    UILabel l => "\"" + l.text + "\"",
                    UnityEngine.UI.Text t => "\"" + t.text + "\"",
                    UISprite s => "sprite " + s.spriteName,
                    UI2DSprite s => "image " + (s.sprite2D == null ? "none" : s.sprite2D.rect.width + "x" + s.sprite2D.rect.height),
                    _ => null
                };
                if (what != null) Console.WriteLine(Path(g.transform) + ": " + what);
            }
        foreach (string text in GUI.texts) Console.WriteLine("GUI: " + text);
        Console.WriteLine("coins: " + Func._instance.Coin + ", time scale: " + Time.timeScale);
    }
}
