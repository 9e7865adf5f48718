using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game on a fresh profile: scene 0 as the example builds it, the time
// service on a free loopback port, and drives it with the player's typed commands.
public abstract class GameTest
{
    /// <summary>
    /// One time service on one port serves every test. Tests share this, the engine, the console
    /// and the prefs path, which is why they don't run in parallel.
    /// </summary>
    protected static readonly int port = FreePort();
    static readonly HttpListener service = TimeService.Start(port);

    protected GameTest()
    {
        // A new empty prefs file per test, set before Start, so crystals, skins and claims from
        // earlier tests don't carry over.
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.GetTempFileName());
        Start();
    }

    protected static int FreePort()
    {
        // Port 0 lets the system choose a free port. Stopping the listener releases it for the
        // caller to bind.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int free = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return free;
    }

    // A start of the game, as a player would start it again, and its first two frames (the time
    // service's answer comes in the second): what it printed.
    protected static string Start(string url = null)
    {
        Scene0.timeUrl = url ?? "http://127.0.0.1:" + port + "/getdate.php";
        // The two empty commands are the two frames the answer needs.
        return Capture(() => Engine.Start(Scene0.Build), string.Empty, string.Empty);
    }

    // The commands, each with its frame and screen: what they printed.
    protected static string Run(params string[] commands)
    {
        return Capture(null, commands);
    }

    static string Capture(Action first, params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            first?.Invoke();
            foreach (string command in commands) Program.Run(command);
        }
        finally
        {
            // Restored even when a command throws, so later output is not swallowed.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T The<T>(string name)
    {
        GameObject[] found = Engine.Find(name);
        Assert.NotEmpty(found);
        return found[0].GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return Engine.Find(name).Length > 0;
    }

    protected static int Crystals
    {
        // Reads the saved total, so crystals only count once they are banked.
        get { return PlayerPrefs.GetInt(Main._crystals); }
    }

    protected static string Material(string name)
    {
        return The<Renderer>(name).material.name;
    }
}
