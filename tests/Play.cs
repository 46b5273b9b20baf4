using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level of the example with a fixed seed and drives it with the example's commands.</summary>
static class Play
{
    static Play()
    {
        string dir = System.AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Resources"))) dir = Path.GetDirectoryName(dir);
        Directory.SetCurrentDirectory(dir);
    }

    public static void Level(int level)
    {
        Random.seed = 7;
        Host.Start(level);
    }

    /// <summary>The game scene after Crystal 02 has handed over to the player.</summary>
    public static void Game()
    {
        Level(3);
        Do("click \"Crystal 02\"", "wait 6");
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Run(c);
    }

    public static GameObject Obj(string name) { return Host.Named(name); }

    public static T Get<T>(string name) where T : Component { return Host.Named(name).GetComponent<T>(); }

    public static GameObject Tile(float x, float z)
    {
        foreach (GameObject g in Engine.Objects)
            if (g.name == "SquareTile" && g.transform.position.x == x && g.transform.position.z == z) return g;
        return null;
    }
}
