using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and PlayerPrefs, with what the scripts log kept.</summary>
public abstract class SceneTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Engine.Clear();
        Console.SetOut(log);
    }

    protected string logged => log.ToString();

    protected static T find<T>(string name) where T : class
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
