// The console host: does Unity's part on the stand-in engine. It loads scene 0, runs each typed command,
// then prints what changed on screen. The scripts' print goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Last value printed under each key, so Show prints only what changed; it is emptied on every
    /// scene load, so the new scene prints in full.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
    /// <summary>
    /// Identity rotation as ToString renders it. Since ToString rounds to two decimals, a turn too
    /// small to show still compares as unturned.
    /// </summary>
    static readonly string unturned = new Quaternion(0, 0, 0, 1).ToString();
    /// <summary>
    /// StandIn.Loads as of the last Show; a mismatch means a scene was built since then.
    /// </summary>
    static int loads;

    public static void Main()
    {
        // Register must come first, because Load(0) runs the builder registered for index 0. The
        // Step then gives the menu's scripts their first Start and Update before the first Show.
        Scenes.Register();
        StandIn.Load(0);
        StandIn.Step();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
            Show();
        }
    }

    // wait SECONDS | press KEY | move NAME X Y Z | mouse X Y | send NAME METHOD [N] | slide NAME VALUE
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        // First object whose name is the second word, so of two objects with the same name only
        // the first can be reached.
        var named = words.Length > 1 ? StandIn.Objects.FirstOrDefault(o => o.name == words[1]) : null;
        if (named == null && words[0] is "move" or "send" or "slide")
        {
            Console.WriteLine("no object named " + (words.Length > 1 ? words[1] : "(none)"));
            return;
        }
        // Every accepted command runs at least one frame. Wait rounds seconds at 60 frames each,
        // so wait 0.5 runs 30 frames and wait 0.005 runs none.
        var frames = 1;
        try
        {
            switch (words[0])
            {
                case "wait": frames = (int)Math.Round(Number(1) * 60); break;
                case "press": StandIn.Press(words[1]); break;
                case "move": named.transform.position = new Vector3(Number(2), Number(3), Number(4)); break;
                case "mouse": StandIn.SetMouse(Number(1), Number(2)); break;
                case "send": named.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null); break;
                case "slide":
                    named.GetComponent<Slider>().value = Number(2);
                    named.SendMessage("SetVolume");
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            Console.WriteLine("can't read: " + line);
            return;
        }
        for (var i = 0; i < frames; i++)
        {
            StandIn.Step();
        }
    }

    static void Show()
    {
        if (StandIn.Loads != loads)
        {
            loads = StandIn.Loads;
            seen.Clear();
            Console.WriteLine("scene " + StandIn.Scene + " loaded");
        }
        foreach (var o in StandIn.Objects)
        {
            var sound = o.GetComponent<AudioSource>();
            var rotation = o.transform.rotation.ToString();
            Note(o.name, (o.activeInHierarchy ? "shown at " : "hidden at ") + o.transform.position);
            // Empty while unturned, so nothing prints until the object turns, and it prints - once
            // the object turns back.
            Note(o.name + " turned", rotation == unturned ? "" : rotation);
            Note(o.name + " text", o.GetComponent<Text>()?.text ?? o.GetComponent<TextMeshProUGUI>()?.text);
            Note(o.name + " fill", o.GetComponent<Image>()?.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            Note(o.name + " plays", o.GetComponent<Animator>()?.state ?? "");
            Note(o.name + " sound", sound == null ? null : sound.isPlaying ? "playing " + sound.clip.name : "paused");
            Note(o.name + " slider", o.GetComponent<Slider>()?.value.ToString(CultureInfo.InvariantCulture));
            Note(o.name + " tip at", o.GetComponent<RectTransform>()?.anchoredPosition.ToString());
        }
    }

    static void Note(string key, string value)
    {
        // Null is never printed. A first value prints unless it is empty, and later values print
        // only when they differ, with empty shown as -.
        if (value == null || (seen.TryGetValue(key, out var old) ? old == value : value == ""))
        {
            return;
        }
        seen[key] = value;
        Console.WriteLine(key + ": " + (value == "" ? "-" : value));
    }
}
