// The console player: does the Unity player's part here. It loads a scene (default Boot), then reads one
// command a line from standard input (wait, click, tap, key, type, slide, touch, days, look, quit), steps
// the frames and prints what the screen shows. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Returns 1 without reading input when the start scene (the first argument, else Boot) isn't
    /// registered; otherwise it runs script lines until input ends, a quit line comes or Host asks
    /// to quit, and then returns 0.
    /// </summary>
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        // HasScene below finds the start scene only among the scenes registered here, so this call
        // must come first.
        Scenes.Register();
        Host.SceneLoaded += name => Console.WriteLine("scene " + name);
        string first = args.Length > 0 ? args[0] : "Boot";
        if (!Host.HasScene(first))
        {
            Console.WriteLine("no scene " + first);
            return 1;
        }
        Host.LoadScene(first);
        string line;
        // QuitRequested is tested before each read, so a game that quits ends the run without
        // waiting for another line.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "quit")
            {
                break;
            }
            // Lines are trimmed first, so an indented # line is still skipped as a comment.
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                Run(line);
            }
        }
        return 0;
    }

    private static void Run(string line)
    {
        // Splits once for the command, then once more for a path and its text. For example, "type
        // Form/Name Ann Lee" gives command type, rest "Form/Name Ann Lee", path Form/Name and text
        // "Ann Lee"; with only one word after the command, text is empty.
        string[] words = line.Split(new char[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string[] parts = rest.Split(new char[] { ' ' }, 2);
        string text = parts.Length > 1 ? parts[1] : "";
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames through Math.Round, which rounds halves to even;
                // with a frame time of 0.02, wait 0.5 gives 25 steps, and a time of zero or less
                // gives none.
                int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Host.FrameTime);
                for (int i = 0; i < frames && !Host.QuitRequested; i++)
                {
                    Host.Step();
                }
                break;
            case "click":
                Click(rest);
                break;
            case "tap":
                // Presses at screen centre for one frame and releases on the next, so a tap costs
                // two frames and hits whatever is there rather than a named widget.
                Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                Input.SetMouseButton(true);
                Host.Step();
                Input.SetMouseButton(false);
                Host.Step();
                break;
            case "key":
                // Enum.Parse is called without ignoreCase, so the name must be spelled as in
                // KeyCode; the key is only set down, then one frame runs.
                Input.SetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                Host.Step();
                break;
            case "type":
                // The type and slide commands set the value at once and run no frame; Find has
                // already reported a missing widget.
                UIInput input = Widget<UIInput>(parts[0]);
                if (input != null)
                {
                    input.value = text;
                }
                break;
            case "slide":
                UISlider slider = Widget<UISlider>(parts[0]);
                if (slider != null)
                {
                    slider.value = float.Parse(text, CultureInfo.InvariantCulture);
                }
                break;
            case "touch":
                GameObject a = Find(parts[0]), b = Find(text);
                if (a != null && b != null)
                {
                    // A frame runs after a failed contact as well, but not when either object is
                    // missing.
                    if (!Host.Touch(a, b))
                    {
                        Console.WriteLine("no contact: " + rest);
                    }
                    Host.Step();
                }
                break;
            case "days":
                // Adds rather than sets, so "days -1" lowers DaysOn by one; no frame runs.
                welvabex.PhoneClock.DaysOn += int.Parse(rest);
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>Presses and releases on a UI object, like a tap on it: a button's onClick, a toggle's value; then one frame.</summary>
    private static void Click(string path)
    {
        // The filter goes into Find, so NAME[N] counts only objects that carry a UIButton or a
        // UIToggle.
        GameObject target = Find(path, go => go.GetComponent<UIButton>() != null || go.GetComponent<UIToggle>() != null);
        if (target == null)
        {
            return;
        }
        // The hovered object and the held button stay set through the handlers and the frame after
        // them; only then are both cleared.
        UICamera.hoveredObject = target;
        Input.SetMouseButton(true);
        try
        {
            // An object with both components runs the toggle first; an exception is printed, and
            // the frame still runs.
            UIToggle toggle = target.GetComponent<UIToggle>();
            if (toggle != null)
            {
                toggle.OnClick();
            }
            UIButton button = target.GetComponent<UIButton>();
            if (button != null)
            {
                button.OnClick();
            }
        }
        catch (Exception e)
        {
            Host.PrintError(e);
        }
        Host.Step();
        UICamera.hoveredObject = null;
        Input.SetMouseButton(false);
    }

    private static T Widget<T>(string path) where T : Component
    {
        // As in Click, [N] counts only objects that carry a T.
        GameObject go = Find(path, o => o.GetComponent<T>() != null);
        return go == null ? null : go.GetComponent<T>();
    }

    private static GameObject Find(string path)
    {
        // "#Tag" looks up by tag instead; [N] isn't parsed on this branch, and a single object
        // comes back.
        if (path.StartsWith("#"))
        {
            GameObject tagged = GameObject.FindGameObjectWithTag(path.Substring(1));
            if (tagged == null)
            {
                Console.WriteLine("missing: " + path);
            }
            return tagged;
        }
        return Find(path, go => true);
    }

    /// <summary>The active object whose path ends with PATH (names without "(Clone)"); PATH[N] takes the N-th match.</summary>
    private static GameObject Find(string path, Func<GameObject, bool> fits)
    {
        int index = 0;
        string tail = path;
        // "Panel/Button[2]" gives tail Panel/Button and index 2, which is the third match; a
        // non-number between the brackets makes int.Parse throw.
        if (path.EndsWith("]") && path.Contains("["))
        {
            int open = path.LastIndexOf('[');
            index = int.Parse(path.Substring(open + 1, path.Length - open - 2));
            tail = path.Substring(0, open);
        }
        foreach (GameObject go in Host.Objects)
        {
            string full = PathOf(go.transform, null);
            // index-- runs only once the other tests pass, so only matches count down. The "/"
            // before tail makes "Button" match "Panel/Button" but not "Panel/OkButton".
            if (go.activeInHierarchy && fits(go) && (full == tail || full.EndsWith("/" + tail)) && index-- == 0)
            {
                return go;
            }
        }
        Console.WriteLine("missing: " + path);
        return null;
    }

    private static string PathOf(Transform t, Transform top)
    {
        // Stops below top and leaves top out: with top Panel, Panel/Grid/Item(Clone) gives
        // "Grid/Item"; with a null top it runs up to the root.
        string name = t.name.Replace("(Clone)", "");
        if (t.parent == null || t.parent == top)
        {
            return name;
        }
        return PathOf(t.parent, top) + "/" + name;
    }

    /// <summary>Prints the scene, then each active panel and its active widgets.</summary>
    private static void Look()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // FindObjectsOfType, and GetComponentsInChildren without includeInactive, leave out
        // inactive objects, and disabled behaviours are skipped next, so only what is shown gets
        // listed. A widget on the panel object itself prints with an empty path, and components of
        // other types print nothing.
        foreach (UIBase panel in UnityEngine.Object.FindObjectsOfType<UIBase>())
        {
            screen.AppendLine("panel " + panel.name.Replace("(Clone)", ""));
            foreach (Component w in panel.GetComponentsInChildren<Component>())
            {
                if (w is Behaviour && !((Behaviour)w).enabled)
                {
                    continue;
                }
                string path = w.transform == panel.transform ? "" : PathOf(w.transform, panel.transform);
                if (w is UILabel)
                {
                    screen.AppendLine("label " + path + ": " + ((UILabel)w).text);
                }
                else if (w is UISprite)
                {
                    screen.AppendLine("sprite " + path + ": " + ((UISprite)w).spriteName);
                }
                else if (w is UIToggle)
                {
                    screen.AppendLine("toggle " + path + ": " + ((UIToggle)w).value);
                }
                else if (w is UIInput)
                {
                    screen.AppendLine("input " + path + ": " + ((UIInput)w).value);
                }
                else if (w is UISlider)
                {
                    screen.AppendLine("slider " + path + ": " + ((UISlider)w).value.ToString(CultureInfo.InvariantCulture));
                }
            }
        }
        Console.Write(screen.ToString());
    }
}
