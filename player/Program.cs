// Stands in for the Unity player, which is not here: loads scene 0 of the build, runs the frames and
// takes typed input, one command a line, with one frame after each:
//   press METHOD [ARG]   a UI button: calls public METHOD on the active script that has it
//   touch TAG, leave TAG, hit TAG   the car (tagged Player) meets the first active object tagged TAG
//   wait SECONDS   plays that much game time
//   show   the loaded scene's active objects
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Program
{
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Boot();
        for (string line; !quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Do(line);
    }

    /// <summary>A new start: game time 0, then scene 0 of the build.</summary>
    public static void Boot()
    {
        if (SceneManager.GetActiveScene().buildIndex < 0)
            Scenes.Register();
        Engine.Reset();
        Engine.Load(0);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "press" when words.Length > 1:
                Press(words[1], words.Length > 2 ? words[2] : "");
                break;
            case "touch" when words.Length > 1:
                Meet(words[1], "OnTriggerEnter");
                break;
            case "leave" when words.Length > 1:
                Meet(words[1], "OnTriggerExit");
                break;
            case "hit" when words.Length > 1:
                Meet(words[1], "OnCollisionEnter");
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                return;
            case "show":
                foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                    Show(root.transform, "");
                break;
            default:
                Console.WriteLine("unknown command: " + line + " (press METHOD [ARG], touch TAG, leave TAG, hit TAG, wait SECONDS, show, quit)");
                break;
        }
        Engine.Frame();
    }

    /// <summary>Every object of the loaded scene, inactive ones too.</summary>
    public static IEnumerable<GameObject> Objects() =>
        SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(g => Tree(g.transform));

    static IEnumerable<GameObject> Tree(Transform t) => new[] { t.gameObject }.Concat(t.Cast<Transform>().SelectMany(Tree));

    static void Press(string name, string arg)
    {
        var found = Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .Select(s => (script: s, method: s.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            .FirstOrDefault(p => p.method != null && p.method.GetParameters().Length <= 1);
        if (found.method == null)
        {
            Console.WriteLine("nothing answers press " + name);
            return;
        }
        try
        {
            found.method.Invoke(found.script, found.method.GetParameters().Length == 1 ? new object[] { arg } : null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    static void Meet(string tag, string message)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player"), other = GameObject.FindGameObjectWithTag(tag);
        if (car == null || other == null)
            Console.WriteLine("nothing active is tagged " + (car == null ? "Player" : tag));
        else
            car.SendMessage(message, message == "OnCollisionEnter" ? new Collision(other) : other.GetComponent<Collider>());
    }

    static void Show(Transform t, string indent)
    {
        GameObject g = t.gameObject;
        if (!g.activeSelf)
            return;
        string line = indent + g.name;
        Text text = g.GetComponent<Text>();
        if (text != null)
            line += " \"" + text.text + "\"";
        Material m = g.GetComponent<Renderer>()?.sharedMaterial;
        if (m != null)
            line += " [" + m.name + (m.mainTexture != null ? ", texture " + m.mainTexture.name : "") + ", " + m.color + ", " + m.shader.name + "]";
        if (g.GetComponent<AutoRotate>() != null || g.GetComponent<rotateAround>() != null || g.GetComponent<SmoothFollow>() != null)
            line += " at " + t.position + " turned " + t.eulerAngles;
        foreach (Behaviour off in g.GetComponents<Behaviour>().Where(b => !b.enabled))
            line += " (" + off.GetType().Name + " off)";
        Console.WriteLine(line);
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }
}
