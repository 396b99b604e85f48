using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new start of the game: saved values cleared, the scripts' static fields back to
/// their defaults, the network up; what the game prints is kept.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (FieldInfo field in typeof(GameController).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(output);
    }

    /// <summary>Starts the game at scene 0, as the player does, and types the commands; returns all it printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        Program.Boot();
        Type(commands);
        return output.ToString();
    }

    /// <summary>Types the commands into the running game; returns what they printed.</summary>
    protected string Type(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            Program.Do(command);
        return output.ToString().Substring(from);
    }

    protected static GameObject Find(string name) => Program.Objects().First(g => g.name == name);

    protected static T Find<T>() => Program.Objects().SelectMany(g => g.GetComponents<T>()).First();
}
