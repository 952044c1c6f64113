using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's host afresh, with empty PlayerPrefs, in English.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt"));
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        host = new Host();
    }

    public void Dispose()
    {
        PurchaseInappHandler.mInstance = new PurchaseInappHandler();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) host.Run(command);
    }

    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static string Label(string name) => Get<UILabel>(name).text;
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>Level N with one line drawn: the world runs and the countdown with it.</summary>
    protected void Play(int level)
    {
        Run("play " + level, "draw 600,400 640,400 680,410");
    }

    /// <summary>Level 5 (8 s) won after the given wait, through to the win panel.</summary>
    protected void WinLevel5(float waitFirst = 0)
    {
        Play(5);
        Run("wait " + waitFirst, "contact TriggerEnter GreenCupButton Ball(Clone)", "wait 3.5");
    }

    /// <summary>A billing handler that pays: only the tests have one.</summary>
    protected class PayingHandler : PurchaseInappHandler
    {
        public override void Purchase(UnityEvent onPurchased, int product) => onPurchased.Invoke();
    }
}
