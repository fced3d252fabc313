/*
 * Base for the scene tests: xUnit builds a new instance per test, so the constructor resets the
 * shared static state and captures console output, and Open loads a scene then runs its commands
 * as frames. Parallel runs are turned off because these statics and the console are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh engine state and runs the scenes as the start builds them.</summary>
public abstract class SceneTest
{
    readonly Engine engine = new Engine();
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = AudioListener.volume = 1;
        Application.quit = false;
        StoreManager.currentItem = 0;
        StoreManager.LoadedLevel = null;
        PlayerCarExtraEffects.NosStat = false;
        Console.SetOut(output);
    }

    protected UIController UI => (UIController)engine.Script;
    protected StoreManager Store => (StoreManager)engine.Script;
    protected string Output => output.ToString();

    protected void Open(int scene, params string[] commands)
    {
        engine.Load(scene);
        Run(commands);
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) engine.Frame(command);
    }

    /// <summary>
    /// Reads the first AudioSource and throws if the object has none.
    /// </summary>
    protected static bool Sound(GameObject o) => o.GetComponent<AudioSource>().enabled;
}
