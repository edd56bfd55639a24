using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game on an empty save: no music started, nobody signed in, ads
/// finishing, a phone. It starts scenes in the host and clicks, steps and touches as its input lines.
/// </summary>
public abstract class GameTest
{
    protected Host host;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (Type script in new[] { typeof(Launcher), typeof(MusicManager) })
            script.GetField("AudioBegin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        PlayGamesPlatform.Instance = null;
        PlayGamesPlatform.refuseSignIn = false;
        Advertisement.result = ShowResult.Finished;
        Application.isMobilePlatform = true;
    }

    protected void Start(string scene)
    {
        host = new Host(scene);
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines)
            host.Do(line);
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    protected static IEnumerable<Renderer> Dots()
    {
        return GameObject.live.Where(o => o.name == "dot(Clone)").Select(o => o.GetComponent<Renderer>());
    }
}
