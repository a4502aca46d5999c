using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a level through play's start and commands, as a player at the console would.</summary>
static class Game
{
    /// <summary>Starts LEVEL and runs the commands; returns what play printed.</summary>
    internal static string Play(int level, params string[] commands)
    {
        Console.SetOut(new StringWriter());
        Console.SetError(TextWriter.Null);
        global::Play.Start(level);
        return Run(commands);
    }

    /// <summary>Runs more commands in the level that plays; returns what play printed for them.</summary>
    internal static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) global::Play.Run(command);
        return output.ToString();
    }

    internal static bool Shown(string name) { return GameObject.Find(name) != null; }

    internal static GameObject Maincar { get { return GameObject.FindGameObjectWithTag("Maincar"); } }

    internal static void Near(Vector3 expected, Vector3 actual) { Assert.InRange((expected - actual).magnitude, 0f, 0.01f); }
}
