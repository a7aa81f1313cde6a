/*
 * Test harness that resets shared static state, captures the console, and starts the program with
 * the given arguments. Text commands are then fed to Program.Command, and tests read the game
 * rule, the log and named scene nodes through it.
 */
using System;
using System.IO;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts play afresh, as its user does, and drives it with play's commands.
public class Game
{
    // The level walked up to the digger's bay.
    public static readonly string[] ToDiggerBay = { "wait 0.2", "enter GuidePoint1 ParkCube", "enter GuidePoint2 ParkCube", "enter DiggerBay ParkCube" };

    /// <summary>
    /// Receives everything Debug.Log prints, because the constructor redirects the console here.
    /// </summary>
    private StringWriter output = new StringWriter();

    public Game(params string[] args)
    {
        // Nulls Main's private static instance field, so its state does not carry over from the
        // previous test.
        typeof(global::Main).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        DOTween.KillAll();
        TimeManager.scale = 1;
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        // Done before Program.Start, so lines printed during start-up are captured too.
        Console.SetOut(output);
        Program.Start(args);
    }

    public CarParkGameRule Rule
    {
        get { return CarParkGameRule.single; }
    }

    public string Log
    {
        get { return output.ToString(); }
    }

    public Game Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return this;
    }

    public T Node<T>(string name) where T : Component
    {
        // Throws when no active, undestroyed object has that name, because Find then returns null.
        return GameObject.Find(name).GetComponent<T>();
    }

    public bool Tween(string name)
    {
        return Node<UITween>(name).isShow;
    }
}
