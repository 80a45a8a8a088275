using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example's as a new run of the game and plays typed commands into it.
/// </summary>
static class Game
{
    /// <summary>A run begins at the main menu, which stores the first-run prefs.</summary>
    public static void Start(int scene, params string[] commands)
    {
        EngineHost.Reset();
        Scenes.Register();
        Load(0);
        if (scene != 0)
        {
            Load(scene);
        }
        Play(commands);
    }

    public static void Load(int scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Execute(command);
        }
    }

    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Play(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Get(string name)
    {
        return EngineHost.Find(name);
    }

    public static bool Shown(string name)
    {
        return Get(name).activeInHierarchy;
    }

    public static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static T Script<T>()
    {
        return EngineHost.Scripts.OfType<T>().First();
    }

    public static GameControllerScript.GameState State
    {
        get { return Script<GameControllerScript>().currentState; }
    }
}
