/*
 * Base fixture for the game's xunit tests: it resets the game's static flags, captures console
 * output so printed engine events can be read back, builds a Host, and offers helpers to replay
 * input scripts, read or count printed lines, start level 1 and look up objects or drawn textures.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's host from a fresh engine, with the game's statics reset.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    protected GameTest()
    {
        // Statics are reset before the Host is built so its startup sees the same values in every
        // test; parallel runs are disabled above because these statics and Console.Out are shared.
        MainMenue.isSound = true;
        GameController.isPause = false;
        GameController.maxHealth = 1;
        DoorTrigger.isRepeatTrigger = false;
        ui_buttonsInGame.isPause = ui_buttonsInGame.isOver = ui_buttonsInGame.isFinish = ui_buttonsInGame.isLoading = false;
        AdsManager.calls.Clear();
        // Redirected before the Host exists so output from its startup is captured too.
        Console.SetOut(output);
        host = new Host();
    }

    public void Dispose() => Console.SetOut(console);

    protected void Play(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    // What was printed since the last call.
    protected string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>
    /// Counts non-overlapping literal matches; Escape keeps characters such as '.' or '(' from
    /// acting as regex syntax.
    /// </summary>
    protected static int Count(string printed, string line) => Regex.Matches(printed, Regex.Escape(line)).Count;

    protected void StartLevel()
    {
        Engine.LoadLevel(1);
        host.Frame();
    }

    // Active or not.
    protected static GameObject Named(string name) => Engine.objects.First(o => o.name == name);

    protected static bool Drawn(string name) => GUI.drawn.Any(d => d.name == name);
}
