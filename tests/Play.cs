using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the example host, as a player would: a fresh player, a scene, and
/// commands separated by ';'. What the game prints is kept in Output.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly Host host = new Host();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Output { get { return output.ToString(); } }

    protected int Times(string line)
    {
        return Output.Split(line).Length - 1;
    }

    protected void Level(int level, string commands = "wait 3.5")
    {
        host.Gameplay(level);
        Run(commands);
    }

    protected void Run(string commands)
    {
        foreach (string line in commands.Split(';'))
        {
            host.Do(line);
        }
    }

    protected static GameObject Obj(string name)
    {
        return Host.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }
}
