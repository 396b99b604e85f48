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
}
