// The host: plays the Unity engine's part for the game's scripts. It loads a scene's objects,
// calls Awake then Start, runs physics steps and frames, reports contacts, and turns each line of
// standard input into a button click, a key or a step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Host
{
    private const float Step = 0.02f;

    public string scene;
    private List<GameObject> sceneObjects;

    /// <summary>
    /// Starts at the Menu as a phone; --keyboard starts it as a desktop.
    /// </summary>
    public static void Main(string[] args)
    {
        Application.isMobilePlatform = !args.Contains("--keyboard");
        Host host = new Host("Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
            host.Do(line);
    }

    public Host(string firstScene)
    {
        GameObject.live.Clear();
        Time.deltaTime = Step;
        Load(firstScene);
    }

    /// <summary>
    /// Drops every object not kept by DontDestroyOnLoad, builds the scene, then calls Awake and
    /// Start on its behaviours.
    /// </summary>
    public void Load(string name)
    {
        SceneManager.requested = null;
        GameObject.live.RemoveAll(o => !o.kept);
        scene = name;
        int first = GameObject.live.Count;
        if (!Scenes.Build(name))
            Console.WriteLine(name + " has no scripts here: it loads empty");
        sceneObjects = GameObject.live.Skip(first).ToList();
        foreach (GameObject o in sceneObjects)
            Send(o, "Awake");
        foreach (GameObject o in sceneObjects)
            Send(o, "Start");
    }

    /// <summary>
    /// Carries out one command line, then loads the scene that a script asked for, if any.
    /// </summary>
    public void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "step":
                for (int i = 0; i < int.Parse(words[1]); i++)
                    RunStep();
                break;
            case "hit":
                Contact(words, "OnCollisionEnter2D", false);
                break;
            case "unhit":
                Contact(words, "OnCollisionExit2D", false);
                break;
            case "enter":
                Contact(words, "OnTriggerEnter2D", true);
                break;
            case "exit":
                Contact(words, "OnTriggerExit2D", true);
                break;
            case "key":
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), true);
                break;
            case "unkey":
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), false);
                break;
            case "show":
                Show();
                break;
            default:
                Click(words[0]);
                break;
        }
        if (SceneManager.requested != null)
            Load(SceneManager.requested);
    }

    private void RunStep()
    {
        foreach (GameObject o in GameObject.live.Where(o => o.activeSelf).ToList())
            Send(o, "FixedUpdate");
        foreach (GameObject o in GameObject.live.Where(o => o.activeSelf).ToList())
            Send(o, "Update");
        Input.EndStep();
    }

    /// <summary>
    /// Objects a and b start or stop touching: each one's behaviours hear of the other's collider.
    /// </summary>
    private void Contact(string[] words, string message, bool trigger)
    {
        GameObject a = GameObject.Find(words[1]);
        GameObject b = GameObject.Find(words[2]);
        if (a == null || b == null)
        {
            Console.WriteLine("no active object " + (a == null ? words[1] : words[2]));
            return;
        }
        Send(a, message, Touching(b, trigger));
        Send(b, message, Touching(a, trigger));
    }

    private static object Touching(GameObject other, bool trigger)
    {
        Collider2D collider = other.GetComponent<Collider2D>();
        return trigger ? collider : new Collision2D { collider = collider };
    }

    /// <summary>
    /// A button wired to the public method of that name, on each behaviour of the scene that has it.
    /// </summary>
    private void Click(string method)
    {
        bool found = false;
        foreach (GameObject o in sceneObjects)
            foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>())
            {
                MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (info != null)
                {
                    info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    found = true;
                }
            }
        if (!found)
            Console.WriteLine("no button for " + method + " in " + scene);
    }

    private static void Send(GameObject o, string message, params object[] args)
    {
        foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>())
        {
            MethodInfo info = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (info != null && info.GetParameters().Length == args.Length)
                info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    private void Show()
    {
        Console.WriteLine("scene: " + scene);
        foreach (GameObject o in GameObject.live.Where(o => o.activeSelf))
        {
            Text text = o.GetComponent<Text>();
            if (text != null)
                Console.WriteLine(o.name + ": " + text.text);
        }
        foreach (KeyValuePair<string, int> pref in PlayerPrefs.all)
            Console.WriteLine(pref.Key + " = " + pref.Value);
        foreach (GameObject o in GameObject.live.Where(o => o.GetComponent<Rigidbody2D>() != null))
            Console.WriteLine(o.name + " velocity " + o.GetComponent<Rigidbody2D>().velocity);
    }
}
