using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs, the example's scenes and a fixed random seed, and reads what
/// the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter _console = Console.Out;
    readonly StringWriter _output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(_output);
        PlayerPrefs.Clear();
        UnityEngine.Random.source = new System.Random(1);
        Host.quitting = false;
        Scenes.Register();
    }

    public void Dispose() => Console.SetOut(_console);

    protected string Output => _output.ToString();

    /// <summary>
    /// Loads the scene and runs its first frame, as the example does before taking a command.
    /// </summary>
    protected static void Load(int level)
    {
        Host.LoadLevel(level);
        Host.Frame();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
