/*
 * Game owns one day at a time: Load clears Host and has Board build that day, and Do turns one
 * typed line into input plus frames. Each action that touches input runs at least one Frame, which
 * advances Host by frameTime and then checks whether a scene load was requested during that frame.
 * A request for index 1 to 3 loads the next day in place, and index 4 or more sets over, after
 * which Frame does nothing. Point must set both Host.underMouse and Input.mousePosition before a
 * button change, so the mouse messages and the position read by scripts agree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: runs the frames, turns the player's typed commands into mouse and
/// keyboard input, loads the next day's board when src/ asks for it and prints the screen.
/// </summary>
public class Game
{
    /// <summary>
    /// 50 frames a second: "wait 0.5" runs 25 frames.
    /// </summary>
    public const float frameTime = 0.02f;
    public int day;
    public bool over;

    public Game(int day = 1) => Load(day);

    void Load(int day)
    {
        Host.Clear();
        this.day = day;
        Board.Build(day);
        Console.WriteLine("Day " + day);
    }

    /// <summary>
    /// Skips inactive and destroyed objects; with equal names, the first one made wins.
    /// </summary>
    public GameObject Find(string name) => Host.objects.FirstOrDefault(o => o && o.activeSelf && o.name == name);

    public void Do(string line)
    {
        // At most two parts, so a name may hold spaces: "wait 0.5" gives ["wait", "0.5"], and
        // "space" gives one part and an empty name.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.TrimEntries);
        string name = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "space":
                // The key counts as pressed for this one frame only, since Input clears it at the
                // frame's end.
                Input.PressKey(KeyCode.Space);
                Frame();
                break;
            case "click":
                // Press and release run on separate frames, so button down and button up are each
                // seen for exactly one frame.
                if (Point(name))
                {
                    Button(0, true);
                    Button(0, false);
                }
                break;
            case "hold":
                // The button stays down over later frames until a "release" line.
                if (Point(name)) Button(0, true);
                break;
            case "release":
                Button(0, false);
                break;
            // The mouse stays where it was; only the button changes.
            case "rclick":
                Button(1, true);
                Button(1, false);
                break;
            case "wait":
                // A number that fails to parse leaves 0 and runs no frames; 0.06 becomes 3 frames,
                // and the loop stops early once the game is over.
                float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
                for (int frames = (int)Math.Round(seconds / frameTime); frames > 0 && !over; frames--) Frame();
                break;
            case "look":
                Look();
                break;
            case "":
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    // Moves the mouse over the named object.
    bool Point(string name)
    {
        GameObject target = Find(name);
        if (!target)
        {
            Console.WriteLine("Nothing named '" + name + "' on the board.");
            return false;
        }
        Host.underMouse = target;
        Input.mousePosition = target.transform.position;
        return true;
    }

    void Button(int button, bool down)
    {
        Input.SetMouseButton(button, down);
        Frame();
    }

    void Frame()
    {
        if (over) return;
        Host.RunFrame(frameTime);
        if (SceneManager.requested is int index)
        {
            // Cleared before loading, so one request loads one day.
            SceneManager.requested = null;
            // Build index N holds day N + 1; there are four days.
            if (index < 4)
            {
                Load(index + 1);
            }
            else
            {
                over = true;
                Console.WriteLine("The game is over.");
            }
        }
    }

    void Look()
    {
        Console.WriteLine($"-- day {day}, {Time.time:F2} s --");
        // Live, active objects only, in the order they were made, one printed line each.
        foreach (GameObject shown in Host.objects.Where(o => o && o.activeSelf))
        {
            List<string> parts = new List<string> { shown.name + " " + shown.transform.position };
            foreach (SpriteRenderer renderer in shown.GetComponents<SpriteRenderer>())
                parts.Add($"sprite {renderer.sprite?.name ?? "none"}, colour {renderer.color}");
            Vector3 scale = shown.transform.localScale;
            // A text at zero scale is hidden.
            foreach (Text text in scale.x != 0 && scale.y != 0 ? shown.GetComponents<Text>() : new Text[0])
                parts.Add($"text at scale {scale.x:F2}: \"{text.text}\"");
            foreach (Image image in shown.GetComponents<Image>())
                parts.Add($"image, colour {image.color}");
            foreach (LineRenderer line in shown.GetComponents<LineRenderer>())
                parts.Add($"line {line.GetPosition(0)} to {line.GetPosition(1)}");
            Console.WriteLine(string.Join("; ", parts));
        }
    }
}
