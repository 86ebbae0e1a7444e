using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots a scene as the player does and runs the same command lines.</summary>
static class Play
{
    public static Host Boot(string scene, params string[] lines)
    {
        Host host = new Host();
        host.Boot(scene);
        Run(host, lines);
        return host;
    }

    public static Host Run(this Host host, params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
        return host;
    }

    public static string Text(this Host host, string path) { return host.Find(path).GetComponent<Text>().text; }
    public static bool Shown(this Host host, string path) { return host.Find(path) != null; }
    public static string Trigger(this Host host, string path) { return host.Find(path).GetComponent<Animator>().lastTrigger; }
    public static float ScaleX(this Host host, string path) { return host.Find(path).transform.localScale.x; }

    /// <summary>Fails on any exception the game logged.</summary>
    public static void Clean(this Host host) { Assert.True(host.Exceptions == 0, host.Output); }
}
