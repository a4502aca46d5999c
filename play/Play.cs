// The engine's part of starting a level: it loads the gameplay scene as the level-select menu would, then
// takes typed commands and prints what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    static Dictionary<string, object> saved = new Dictionary<string, object>();
    static string maincar;
    static bool loaded;

    /// <summary>Starts a new run: sets the selected level as the menu does and loads scene 1.</summary>
    public static void Start(int level)
    {
        Engine.scenes[0] = Loaded;
        Engine.scenes[1] = () => { Scene.Build(); Loaded(); };
        PlayerPrefs.values.Clear();
        Time.timeScale = 1;
        Gameconstant.selectedlevel = level;
        Application.LoadLevel(1);
        Engine.Frame();
        Report();
    }

    /// <summary>Runs one command: Class.Method [number], slider NAME VALUE, move NAME TARGET [HEIGHT] or wait SECONDS.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // As in Unity, what the last frame switched on has started before the player can use it.
        Engine.StartNew();
        try
        {
            if (words[0] == "wait")
                for (int frames = (int)Math.Round(Number(words[1]) / Engine.FrameTime); frames > 0; frames--) Engine.Frame();
            else
            {
                if (words[0] == "slider") Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
                else if (words[0] == "move") Find(words[1]).transform.position = Find(words[2]).transform.position + Vector3.up * (words.Length > 3 ? Number(words[3]) : 0);
                else Press(words);
                Engine.Frame();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("? " + e.Message);
        }
        Report();
    }

    static void Press(string[] words)
    {
        string[] name = words[0].Split('.');
        Type type = typeof(GameController).Assembly.GetType(name[0]) ?? throw new ArgumentException("no class " + name[0]);
        Component target = Engine.Active<Component>().FirstOrDefault(c => c.GetType() == type) ?? throw new ArgumentException("no active " + name[0]);
        MethodInfo method = type.GetMethod(name.Last()) ?? throw new ArgumentException("no button " + words[0]);
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(Number(words[1]), p.ParameterType)).ToArray();
        try { method.Invoke(target, args); }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        return (name == "Maincar" ? GameObject.FindGameObjectWithTag(name) : GameObject.Find(name)) ?? throw new ArgumentException("no active object " + name);
    }

    static void Loaded()
    {
        loaded = true;
        shown = Engine.objects.ToDictionary(o => o, o => o.activeSelf);
        maincar = "none";
    }

    /// <summary>Prints the objects switched on (+) or off (-), the machine in play and the PlayerPrefs that changed.</summary>
    static void Report()
    {
        if (loaded) Console.WriteLine("scene " + Application.loadedLevel);
        loaded = false;
        List<string> changes = Engine.objects.Where(o => shown.TryGetValue(o, out bool was) ? was != o.activeSelf : o.activeSelf)
            .Select(o => (o.activeSelf ? "+" : "-") + o.name).ToList();
        changes.AddRange(shown.Where(o => o.Key.destroyed && o.Value).Select(o => "-" + o.Key.name));
        if (changes.Count > 0)
            Console.WriteLine(string.Join(" ", changes.GroupBy(c => c).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
        GameObject car = GameObject.FindGameObjectWithTag("Maincar");
        if ((car ? car.name : "none") != maincar) Console.WriteLine("Maincar: " + (maincar = car ? car.name : "none"));
        foreach (KeyValuePair<string, object> pref in PlayerPrefs.values.Where(p => !saved.ContainsKey(p.Key) || !saved[p.Key].Equals(p.Value)))
            Console.WriteLine(pref.Key + " = " + pref.Value);
        shown = Engine.objects.ToDictionary(o => o, o => o.activeSelf);
        saved = new Dictionary<string, object>(PlayerPrefs.values);
    }
}
