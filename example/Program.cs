// The start: does the host's part that Unity does for the game, on the stand-in engine: starts the
// time service, builds scene 0, runs the frame loop, takes a player's typed commands (one a line)
// and after each runs one frame and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A blank line is answered with this too, but without running a frame; any unknown first word
    /// prints it in place of a command.
    /// </summary>
    const string usage = "commands: click OBJECT METHOD [ARG] | mouse X | release | key NAME | touch OBJECT | leave OBJECT | fall | wait SECONDS | look OBJECT";

    public static void Main()
    {
        // When TIME_SERVICE_URL is unset, a local time service is started on port 8765 and the URL
        // points at it; a failure to start is only printed, and the game still asks that URL.
        string url = Environment.GetEnvironmentVariable("TIME_SERVICE_URL");
        if (url == null)
        {
            url = "http://127.0.0.1:8765/getdate.php";
            try { TimeService.Start(8765); }
            catch (Exception e) { Console.WriteLine("time service: " + e.Message); }
        }
        Scene0.timeUrl = url;
        Console.WriteLine(usage);
        Engine.Start(Scene0.Build);
        // An empty command runs the first frame, where the scene's Start calls happen, and prints
        // the screen before any input.
        Run(string.Empty);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string command)
    {
        // RemoveEmptyEntries drops doubled spaces; a blank line gives no words, so FirstOrDefault
        // is null and only a frame runs.
        string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    GameObject target = Engine.Find(w[1]).FirstOrDefault();
                    // Send is false when no script on the object has a method of that name taking
                    // that many arguments; the extra words go as strings, which Engine.Call
                    // converts to the parameter types.
                    if (target == null || !Engine.Send(target, w[2], w.Skip(3).ToArray<object>())) Console.WriteLine("nothing to click: " + command);
                    break;
                case "mouse":
                    // mouseDown is true only on the first mouse after a release: mouse 3 then
                    // mouse 4 gives a press on the first frame and a held mouse on the second,
                    // since Frame clears mouseDown.
                    Input.mouseDown = !Input.mouseHeld;
                    Input.mouseHeld = true;
                    Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 0f, 0f);
                    break;
                case "release":
                    Input.mouseHeld = false;
                    break;
                case "key":
                    // Key names must match KeyCode exactly; an unknown one throws and is reported
                    // by the catch below.
                    Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "touch":
                case "leave":
                    Meet(w[1], w[0] == "touch");
                    break;
                case "fall":
                    Engine.Find("Player").First().GetComponent<Rigidbody>().useGravity = true;
                    break;
                case "wait":
                    // Counts from 1 because the frame after the switch is the last one: wait 1
                    // gives 1/0.02 = 50 frames, 49 here and one below.
                    for (int i = 1; i < Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.step); i++) Engine.Frame();
                    break;
                case "look":
                    break;
                default:
                    Console.WriteLine(usage);
                    break;
            }
        }
        catch (Exception e)
        {
            // A missing word or a bad number lands here; the frame and the screen below still
            // follow.
            Console.WriteLine(e.Message + " " + usage);
        }
        Engine.Frame();
        // look prints after that frame, so positions and materials are those the frame left.
        if (w.FirstOrDefault() == "look" && w.Length > 1)
            foreach (GameObject g in Engine.Find(w[1]))
            {
                Renderer r = g.GetComponent<Renderer>();
                Console.WriteLine(g.name + " at " + g.transform.position + " turned " + g.transform.eulerAngles + (r?.material == null ? "" : " material " + r.material.name));
            }
        Console.WriteLine(ScreenText());
    }

    // The ball meets the nearest active object of that name: OnTriggerEnter when either is a
    // trigger, else OnCollisionStay (OnCollisionExit when it leaves), to both.
    static void Meet(string name, bool touch)
    {
        GameObject ball = Engine.Find("Player").First();
        // First throws when no active object has that name, and Run's catch reports it.
        GameObject other = Engine.Find(name).OrderBy(g => Distance(g, ball)).First();
        Collider a = ball.GetComponent<Collider>(), b = other.GetComponent<Collider>();
        // A leave never counts as a trigger, so it always sends OnCollisionExit.
        bool trigger = touch && (a.isTrigger || b != null && b.isTrigger);
        string message = trigger ? "OnTriggerEnter" : touch ? "OnCollisionStay" : "OnCollisionExit";
        Engine.Send(ball, message, trigger ? (object)b : new Collision { gameObject = other });
        Engine.Send(other, message, trigger ? (object)a : new Collision { gameObject = ball });
    }

    static float Distance(GameObject g, GameObject ball)
    {
        Vector3 d = g.transform.position - ball.transform.position;
        // Squared distance is enough for ordering, so no square root is taken.
        return d.x * d.x + d.y * d.y + d.z * d.z;
    }

    // The text of each active Text and the sprite of each active Image, by object name.
    public static string ScreenText()
    {
        var shown = new List<string>();
        foreach (GameObject g in Engine.Live())
        {
            Text t = g.GetComponent<Text>();
            Image i = g.GetComponent<Image>();
            if (t != null) shown.Add(g.name + ": " + t.text + (t.color.Equals(Color.white) ? "" : " " + t.color));
            // An Image with no sprite shows as <>.
            if (i != null) shown.Add(g.name + ": <" + i.sprite?.name + ">");
        }
        return "screen | " + string.Join(" | ", shown);
    }
}
