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
        host.Then(lines);
        return host;
    }

    /// <summary>Runs the command lines in turn.</summary>
    public static Host Then(this Host host, params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
        return host;
    }

    public static string Text(this Host host, string path) { return host.Find(path).GetComponent<Text>().text; }
    public static bool Shown(this Host host, string path) { return host.Find(path) != null; }
    public static string Sprite(this Host host, string path) { return host.Find(path).GetComponent<Image>().sprite.name; }
    public static string Trigger(this Host host, string path) { return host.Find(path).GetComponent<Animator>().lastTrigger; }
    public static float ScaleX(this Host host, string path) { return host.Find(path).transform.localScale.x; }

    /// <summary>Fails on any exception the game logged.</summary>
    public static void Clean(this Host host) { Assert.True(host.Exceptions == 0, host.Output); }
}

static class More
{
    /// <summary>Loads scene again, after the test has set what it needs.</summary>
    public static Host Load(this Host host, string scene)
    {
        Engine.LoadScene(scene);
        return host;
    }

    /// <summary>Draws, holds into "BowInstant" and releases.</summary>
    public static Host Shoot(this Host host) { return host.Then("press", "wait 0.6", "release", "wait 0.7"); }

    /// <summary>From the Menu, as a player gets there: a bow button's select loads LevelSelection.</summary>
    public static Host ToLevelSelection(System.Action prepare = null)
    {
        Host host = Play.Boot("Menu", "wait 0.1");
        prepare?.Invoke();
        return host.Then("click Bow1/select_Btn", "wait 1.2");
    }

    public static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
}
