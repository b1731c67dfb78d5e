using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays typed lines through the host, as a player would; the engine's state is static, so each test launches anew.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
    }

    /// <summary>
    /// A fresh launch in that scene, then the lines; returns all that was printed.
    /// </summary>
    protected string Launch(string scene, params string[] lines)
    {
        output.GetStringBuilder().Clear();
        Host.Start(scene);
        foreach (string line in lines) Host.Do(line);
        return output.ToString();
    }

    /// <summary>
    /// Loads a scene as the game does, keeping the saved values, and runs its first frame.
    /// </summary>
    protected string Reload(string scene)
    {
        Application.LoadLevel(scene);
        return Do("wait 0.04");
    }

    /// <summary>
    /// Runs the lines and returns what they printed.
    /// </summary>
    protected string Do(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines) Host.Do(line);
        return output.ToString();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static bool Interactable(string name)
    {
        return GameObject.Find(name).GetComponent<Button>().interactable;
    }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }
}
