/*
 * Reports every scene load, builds scene 0 and runs one frame, then hands each trimmed, non-blank
 * console line to Commands.Execute until input ends or "quit" is typed.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        EngineHost.sceneLoaded += (index, name) => Console.WriteLine("-- scene loaded: " + name + (index < 0 ? "" : " (" + index + ")"));
        Scenes.Register();
        EngineHost.LoadScene(0);
        EngineHost.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0)
            {
                Commands.Execute(line.Trim());
            }
        }
    }
}
