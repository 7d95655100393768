// The start: the host's part of the engine and no more. It sets a 1280x720 screen, registers the
// two scenes, loads level 0 and runs one frame, then plays the lines of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fingers stay in this dictionary between commands, so a finger put down by one line is still
/// held, as Stationary, in the frames later lines run, until up lifts it.
/// </summary>
public class Host
{
    // Fingers by number; a tap uses one of its own, after them.
    readonly SortedDictionary<int, Touch> fingers = new SortedDictionary<int, Touch>();
    /// <summary>
    /// int.MaxValue sorts after every number down hands out (0 up to the held count), so a tap
    /// never takes a held finger's number and comes last in Input.touches.
    /// </summary>
    const int tapFinger = int.MaxValue;

    public Host()
    {
        // Reset comes first so the engine holds no objects, levels or prefs; the screen size is
        // set before LoadLevel so the scenes see 1280x720 when woken.
        Engine.Reset();
        Screen.width = 1280;
        Screen.height = 720;
        Engine.RegisterLevel(0, Scenes.Menu);
        Engine.RegisterLevel(1, Scenes.Level);
        Engine.LoadLevel(0);
        Frame();
    }

    public static void Main()
    {
        Host host = new Host();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // A failing line is printed and the loop goes on: move 5 1 2 with no finger 5 prints
            // error: ArgumentException: no finger 5.
            try { host.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
        }
    }

    // One frame with the fingers and keys set; then lifted fingers go, the others rest.
    public void Frame()
    {
        Input.touches = fingers.Values.ToArray();
        Engine.Frame();
        Input.keysDown.Clear();
        // The keys are copied with ToList because entries are removed or replaced in the loop; a
        // rebuilt Touch has a zero deltaPosition.
        foreach (int n in fingers.Keys.ToList())
            if (fingers[n].phase == TouchPhase.Ended) fingers.Remove(n);
            else fingers[n] = new Touch { position = fingers[n].position, phase = TouchPhase.Stationary };
    }

    public void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        // Every word after the command is the name, so where Main Camera finds the object whose
        // name has a space.
        string name = string.Join(" ", w.Skip(1));
        GameObject Named() => GameObject.Find(name) ?? throw new ArgumentException("no active " + name);
        switch (w[0])
        {
            // Two frames at one point, Began then Ended, so a button that reacts to an ending
            // touch sees one press.
            case "tap":
                Put(tapFinger, F(1), F(2), TouchPhase.Began);
                Frame();
                Put(tapFinger, F(1), F(2), TouchPhase.Ended);
                Frame();
                break;
            case "down":
                // The lowest free number: the range 0 to the count always holds one, e.g. with
                // fingers 0 and 2 held, the range 0, 1, 2 gives 1.
                Put(Enumerable.Range(0, fingers.Count + 1).First(n => !fingers.ContainsKey(n)), F(1), F(2), TouchPhase.Began);
                Frame();
                break;
            case "move":
                Put(int.Parse(w[1]), F(2), F(3), TouchPhase.Moved);
                Frame();
                break;
            case "up":
                Put(int.Parse(w[1]), null, null, TouchPhase.Ended);
                Frame();
                break;
            case "key":
                Input.keysDown.Add(KeyCode.Escape);
                Frame();
                break;
            case "enter":
                // No frame runs; NAME's behaviours get OnTriggerEnter at once with the player's
                // Collider.
                Named().SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
                break;
            case "wait":
                // Sixty frames per second of S, the count read again each step: wait 0.5 runs 30
                // frames.
                for (int i = 0; i < F(1) * 60; i++) Frame();
                break;
            case "show":
                foreach (var d in GUI.drawn) Console.WriteLine("drawn " + d.name + " " + d.rect);
                foreach (GameObject o in Engine.objects.Where(o => o.guiText))
                    Console.WriteLine("text " + o.name + ": " + o.guiText.text);
                Console.WriteLine("input: " + string.Join(" ", InputFlags()));
                break;
            case "where":
                Transform t = Named().transform;
                Console.WriteLine(name + " position " + t.position + " rotation " + t.eulerAngles);
                break;
            default:
                Console.WriteLine("commands: tap X Y, down X Y, move N X Y, up N, key escape, enter NAME, wait S, show, where NAME");
                break;
        }
    }

    // X and Y in pixels from the top left; touches have their origin at the bottom left.
    void Put(int finger, float? x, float? y, TouchPhase phase)
    {
        Touch touch;
        if (!fingers.TryGetValue(finger, out touch) && phase != TouchPhase.Began) throw new ArgumentException("no finger " + finger);
        // A new Began finger has no old touch, so x and y must be given; y is flipped, e.g. y 100
        // on a 720 screen is 620.
        Vector2 position = x == null ? touch.position : new Vector2(x.Value, Screen.height - y.Value);
        // Only a move carries a delta, the change from the last position: (100, 620) to (150, 600)
        // gives (50, -20).
        fingers[finger] = new Touch
        {
            position = position,
            deltaPosition = phase == TouchPhase.Moved ? position - touch.position : new Vector2(0, 0),
            phase = phase
        };
    }

    // The player's InputControl flags that are set.
    public static IEnumerable<string> InputFlags()
    {
        InputControl input = GameObject.Find("Player")?.GetComponent<InputControl>();
        if (input == null) return new string[0];
        // Every public field declared on InputControl itself is read as a bool, and the names of
        // those holding true are returned.
        return typeof(InputControl).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(f => (bool)f.GetValue(input)).Select(f => f.Name);
    }
}
