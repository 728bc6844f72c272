/*
 * The typed commands of the start: each one acts as a player or the physics engine would, then
 * runs frames until its effect has happened, and returns what it prints.
 */
using System;
using System.Globalization;
using System.Text;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The class keeps no state of its own: every call reads the current windows, objects and engine
/// afresh.
/// </summary>
public static class HostCommands
{
    // frames run after each command, so that loads, windows and their animations finish
    const float SETTLE_SECONDS = 1f;

    // commands separated by ';' run one frame apart; the wait follows the last
    public static string Execute(string line)
    {
        // Example: "click a; wait 2; click b" gives three commands, with one run frame before the
        // second and one before the third.
        string[] commands = line.Split(';');
        string output = string.Empty;
        bool settle = false;
        for (int i = 0; i < commands.Length; i++)
        {
            if (i > 0)
            {
                EngineHost.RunFrame();
            }
            // settle is overwritten by each command, so only the last one decides the final settle
            // wait. A trailing wait or ui skips it.
            string said = Act(commands[i], out settle);
            output += said;
            // A failure message starts with "no ", so the rest of the line is dropped and no
            // settle wait runs. The usage text of an unknown command starts otherwise, so the line
            // goes on.
            if (said.StartsWith("no "))
            {
                return output;
            }
        }
        if (settle)
        {
            Wait(SETTLE_SECONDS);
        }
        return output;
    }

    // one command's act; touches and keys are those of the next frame
    static string Act(string line, out bool settle)
    {
        settle = false;
        // Splits off the verb into at most two parts, so an argument keeps its inner spaces. An
        // empty or all-blank command gives empty output and no settle.
        string[] parts = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return string.Empty;
        }
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "ui":
                // ui only prints, so settle stays false.
                return Screen();
            case "click":
                GObject obj = Find(arg);
                if (obj == null)
                {
                    return "no object " + arg + "\n";
                }
                HostInput.Click(obj);
                break;
            case "touch":
                // Any argument other than "left", none included, touches the right side. x is 0.75
                // of the width (0.25 for left), and y is half the height in both cases.
                float x = arg == "left" ? UnityEngine.Screen.width * 0.25f : UnityEngine.Screen.width * 0.75f;
                EngineHost.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(x, UnityEngine.Screen.height * 0.5f) });
                break;
            case "tap":
                GameObject seen = EngineHost.Find(arg);
                if (seen == null)
                {
                    return "no object " + arg + "\n";
                }
                SphereCollider sphere = seen.GetComponent<SphereCollider>();
                // Aims at the sphere collider's centre in world space when there is one, since its
                // center may be offset from the transform. Otherwise it aims at the object's
                // position.
                EngineHost.TouchAt(sphere != null ? seen.transform.TransformPoint(sphere.center) : seen.transform.position);
                break;
            case "key":
                // The argument is ignored; the key is always Escape.
                EngineHost.SetKeysDown(KeyCode.Escape);
                break;
            case "hit":
            case "leave":
                Runner runner = (Runner)UnityEngine.Object.FindObjectOfType(typeof(Runner));
                GameObject target = EngineHost.Find(arg);
                if (runner == null || target == null)
                {
                    return "no runner or no object " + arg + "\n";
                }
                // The last argument is true for leave and false for hit.
                EngineHost.Contact(runner.gameObject, target, parts[0] == "leave");
                break;
            case "wait":
                // Invariant culture makes "0.5" parse with a dot whatever the machine's locale.
                // Returning here, before settle is set, keeps Execute from adding another second.
                Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                return string.Empty;
            default:
                return "commands: ui, click PATH, touch left|right, tap NAME, key escape, hit NAME, leave NAME, wait SECONDS, quit\n";
        }
        settle = true;
        return string.Empty;
    }

    public static void Wait(float seconds)
    {
        // Frames are counted, not timed. With no target frame rate the step is 1/30, so Wait(1)
        // runs about 30 frames. Because the step is added as a float, the count can be one more.
        float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f;
        for (float t = 0; t < seconds; t += step)
        {
            EngineHost.RunFrame();
        }
    }

    // the shown windows, top last, with their shown objects
    static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        // GRoot's children come bottom first, so the top window prints last. Children that are not
        // windows, and windows without a content pane, are skipped.
        foreach (GObject child in GRoot.inst.GetChildren())
        {
            Window win = child as Window;
            if (win != null && win.contentPane != null)
            {
                sb.AppendLine("[" + win.GetType().Name + "]");
                Describe(win.contentPane, 1, sb);
            }
        }
        return sb.ToString();
    }

    static void Describe(GObject obj, int depth, StringBuilder sb)
    {
        // One line per object: two spaces per depth, then name and type, quoted text with newlines
        // escaped, the selected mark, and each controller's selected page.
        sb.Append(new string(' ', depth * 2)).Append(obj.name).Append(" (").Append(obj.GetType().Name).Append(')');
        GRichTextField rich = obj as GRichTextField;
        // A rich text field prints its htmlText, markup included, instead of text.
        string text = rich != null ? rich.htmlText : obj.text;
        if (!string.IsNullOrEmpty(text))
        {
            sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
        }
        GButton button = obj as GButton;
        if (button != null && button.selected)
        {
            sb.Append(" [selected]");
        }
        GComponent com = obj as GComponent;
        if (com != null)
        {
            foreach (Controller c in com.Controllers)
            {
                sb.Append(' ').Append(c.name).Append('=').Append(c.selectedPage);
            }
        }
        sb.AppendLine();
        if (com != null)
        {
            foreach (GObject child in com.GetChildren())
            {
                // A hidden child is left out together with everything below it.
                if (HostInput.Shown(child))
                {
                    Describe(child, depth + 1, sb);
                }
            }
        }
    }

    // names separated by '/' from the top window's content pane down, a list item by its index;
    // a bare name is the first shown object so named, top window first; none when hidden
    public static GObject Find(string path)
    {
        GObject[] windows = GRoot.inst.GetChildren();
        // Walks from the last child, the top window, down.
        for (int i = windows.Length - 1; i >= 0; i--)
        {
            Window win = windows[i] as Window;
            if (win == null || win.contentPane == null)
            {
                continue;
            }
            GObject found = path.Contains("/") ? FindPath(win.contentPane, path.Split('/')) : FindName(win.contentPane, path);
            // A path is looked up only in the topmost window with a content pane, and returns
            // there whether found or not. A bare name that is not found falls through to the next
            // window down.
            if (found != null || path.Contains("/"))
            {
                return found;
            }
        }
        return null;
    }

    static GObject FindPath(GObject obj, string[] names)
    {
        foreach (string name in names)
        {
            GComponent com = obj as GComponent;
            int index;
            if (com == null)
            {
                return null;
            }
            // In a GList, a number below the child count picks the child by index. Otherwise the
            // part is looked up by name.
            obj = com is GList && int.TryParse(name, out index) && index < com.GetChildren().Length ? com.GetChildAt(index) : com.GetChild(name);
            // Any hidden object on the way fails the whole path, even if its own children are
            // shown.
            if (obj == null || !HostInput.Shown(obj))
            {
                return null;
            }
        }
        return obj;
    }

    static GObject FindName(GComponent com, string name)
    {
        // Depth-first in child order: a match deep in an earlier branch wins over a shallower
        // match in a later sibling.
        foreach (GObject child in com.GetChildren())
        {
            if (!HostInput.Shown(child))
            {
                continue;
            }
            if (child.name == name)
            {
                return child;
            }
            GComponent sub = child as GComponent;
            GObject found = sub != null ? FindName(sub, name) : null;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
