using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the example host on a fresh engine, with fresh PlayerPrefs, and plays
/// it with the commands a user types.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected void Start(string scene, string key = "CurentLevel", int level = 0)
    {
        PlayerPrefs.SetInt(key, level);
        Program.Start(scene);
        Forget();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected string Printed { get { return printed.ToString(); } }

    protected void Forget()
    {
        printed.GetStringBuilder().Clear();
    }

    protected static GameObject Find(string name)
    {
        return Program.Find(name);
    }

    protected static bool On(string name)
    {
        return Find(name).activeSelf;
    }

    protected static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
