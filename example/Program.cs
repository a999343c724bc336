/*
 * Drives the game as a text console. Main reads command-line flags, Start registers the seven
 * scenes and loads scene 0, and then each input line goes through Run, which executes one command
 * and prints the screen. UI commands act through the components' own events inside a frame, using
 * a ticker added to EngineLoop. Key, drag and wait commands set Input state and advance frames
 * directly. The static counter loads lets Frames and Run notice a scene build, and queued and
 * failed pass an action and its error between InFrame and the ticker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: does the engine's part (scenes, frames, input) and prints what the player sees.
public static class Host
{
    /// <summary>
    /// One frame is 1/30 s. The wait command turns seconds into frames by multiplying by 30, so
    /// wait 0.5 runs 15 frames.
    /// </summary>
    public const float Step = 1f / 30f;
    /// <summary>
    /// A scene's position in this array is its build index. Index 0 is built by MenuScene.Build and
    /// every other index by MissionScenes.Build.
    /// </summary>
    static readonly string[] sceneNames = { "Menu", "Tutorial", "Citizens", "Hostage", "Attackers", "Car", "Helicopter" };

    public static void Start(string prefsPath, bool testing)
    {
        // Prefs path and testing flag are set before the first load, because scenes are built
        // inside the load callbacks.
        EngineLoop.Reset();
        PlayerPrefs.FilePath = prefsPath;
        UIG.isTesting = testing;
        for (int i = 0; i < sceneNames.Length; i++)
        {
            // idx is copied so that each lambda keeps its own index.
            int idx = i;
            SceneManager.Register(idx, sceneNames[idx], () => { loads++; if (idx == 0) MenuScene.Build(); else MissionScenes.Build(idx); });
        }
        SceneManager.LoadScene(0);
        // Three frames let the menu build and run its first updates before the first screen is
        // printed.
        Frames(3);
    }

    static int loads;

    // A frame that ends with a scene load is followed by one more, so the screen shows the new scene as first drawn (after its Start).
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.quitRequested; i++)
        {
            int l = loads;
            EngineLoop.Frame(Step);
            // If the last planned frame loaded a scene, n grows by one. For example, Frames(1)
            // with a load runs two frames, and a load in that extra frame adds another.
            if (loads != l && i == n - 1) n++;
        }
    }

    // Input is handled inside a frame, as Unity's event system does in Update, so a scene load it asks for happens at the frame's end;
    // then one more frame runs, so what the click switched on has had its Start and Update.
    static Action queued;
    static string failed;
    static bool ticking;

    static string InFrame(Action a)
    {
        // The ticker is registered only once. After that, each call just replaces queued.
        if (!ticking)
        {
            ticking = true;
            EngineLoop.AddTicker(() =>
            {
                // queued is cleared before it runs, so the action runs once even though two frames
                // pass. An exception is stored in failed instead of escaping EngineLoop.Frame.
                Action q = queued;
                queued = null;
                try { q?.Invoke(); }
                catch (Exception e) { failed = "error: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace; }
            });
        }
        queued = a;
        failed = null;
        Frames(2);
        // Clearing queued after the frames stops a stale action from running on a later frame.
        queued = null;
        return failed;
    }

    static T Named<T>(string name) where T : Component
    {
        // A component on an object with exactly this name wins first; with duplicates, the first
        // one found is used. A name containing "/" is then tried as a hierarchy path, and only an
        // active object counts.
        foreach (T c in UnityEngine.Object.FindObjectsOfType<T>())
            if (c.gameObject.name == name) return c;
        GameObject go = name.Contains("/") ? GameObject.Find(name) : null;
        return go != null && go.activeInHierarchy ? go.GetComponent<T>() : null;
    }

    public static string Run(string line)
    {
        string msg;
        int l = loads;
        try { msg = Exec(line.Trim()); }
        catch (Exception e) { msg = "error: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace; }
        // The load note gives the build index of the scene active after the command.
        if (loads != l) msg = (msg == null ? "" : msg + "\n") + "(loaded scene " + SceneManager.GetActiveScene().buildIndex + ")";
        // After a quit, no screen is printed.
        if (Application.quitRequested) return (msg == null ? "" : msg + "\n") + "(the game has quit)\n";
        return (msg == null ? "" : msg + "\n") + Screen();
    }

    static string Exec(string line)
    {
        // The line is split once, into a lowercase command and the rest of the arguments.
        string[] p = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return null;
        string cmd = p[0].ToLowerInvariant(), arg = p.Length > 1 ? p[1].Trim() : "";
        // The slider command splits on the last space, so a slider name may contain spaces. For
        // example, "slider Zoom 2.5" gives the name Zoom and the value 2.5.
        int sp = arg.LastIndexOf(' ');
        switch (cmd)
        {
            case "click":
                Button b = Named<Button>(arg);
                if (b == null) return "no button named '" + arg + "'";
                // A button that is not interactable is refused and not invoked, just as a real
                // click would do nothing.
                if (!b.interactable) return arg + " is not interactable";
                return InFrame(b.onClick.Invoke);
            case "slider":
                Slider s = sp < 0 ? null : Named<Slider>(arg.Substring(0, sp));
                float v;
                if (s == null) return "no slider named '" + (sp < 0 ? arg : arg.Substring(0, sp)) + "'";
                // Invariant culture makes "0.5" parse the same on every machine.
                if (!float.TryParse(arg.Substring(sp + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return "not a number: " + arg.Substring(sp + 1);
                return InFrame(() => s.value = v);
            case "type":
                // The first word names the field, and the rest, spaces included, becomes its text.
                // A missing text becomes an empty string. onEndEdit is then raised, as if the user
                // finished typing.
                string[] t = arg.Split(' ', 2);
                InputField f = Named<InputField>(t[0]);
                if (f == null) return "no input field named '" + t[0] + "'";
                return InFrame(() => { f.text = t.Length > 1 ? t[1] : ""; f.onEndEdit.Invoke(f.text); });
            case "key":
                if (arg.ToLowerInvariant() != "escape") return "unknown key '" + arg + "' (only escape)";
                // One frame runs so that the scene's Update sees the pressed key.
                Input.PressKey(KeyCode.Escape);
                Frames(1);
                return null;
            case "drag":
                string[] d = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                float dx, dy;
                if (d.Length != 2 || !float.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                    || !float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)) return "usage: drag <dx> <dy>";
                // The two axes act as mouse movement during the next frame.
                Input.SetAxis("Mouse X", dx);
                Input.SetAxis("Mouse Y", dy);
                Frames(1);
                return null;
            case "aim":
                GameObject go = GameObject.Find(arg);
                if (go == null) return "no object named '" + arg + "'";
                if (Camera.main == null) return "no camera";
                Camera.main.transform.LookAt(go.transform);
                Frames(1);
                return null;
            case "wait":
                float w;
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out w) || w < 0) return "usage: wait <seconds>";
                // Any wait runs at least one frame. For example, wait 0.01 rounds to 0 frames and
                // is raised to 1.
                Frames(Math.Max(1, (int)Math.Round(w * 30)));
                return null;
            case "show":
                return null;
            case "quit":
                Application.Quit();
                return null;
        }
        return "unknown command '" + cmd + "' (click, slider, type, key escape, drag, aim, wait, show, quit)";
    }

    static string Clean(string s)
    {
        // Removes color, b, i and size rich-text tags. It also indents continuation lines by four
        // spaces, so a multi-line text stays under its name.
        return Regex.Replace(s ?? "", "</?(color|b|i|size)[^>]*>", "").Replace("\n", "\n    ");
    }

    static bool IsLabel(Text t)
    {
        Transform p = t.transform.parent;
        return p != null && p.GetComponent<Button>() != null;
    }

    public static string Screen()
    {
        var sb = new StringBuilder();
        sb.Append("== " + SceneManager.GetActiveScene().name + " ==\n");
        // Text, Button, Image, Slider and InputField components are printed, in the order the
        // search returns them.
        foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            string n = c.gameObject.name;
            if (c is Text tx)
            {
                if (!IsLabel(tx) && !string.IsNullOrEmpty(tx.text)) sb.Append(n + ": " + Clean(tx.text) + "\n");
            }
            else if (c is Button b)
            {
                var labels = new List<string>();
                foreach (Transform ch in b.transform)
                {
                    Text lt = ch.GetComponent<Text>();
                    // Only label children that are active and not empty are shown. Several labels
                    // are joined with " | ".
                    if (lt != null && ch.gameObject.activeInHierarchy && !string.IsNullOrEmpty(lt.text)) labels.Add(Clean(lt.text));
                }
                sb.Append("[" + n + "] " + string.Join(" | ", labels) + (b.interactable ? "" : " (not interactable)") + "\n");
            }
            else if (c is Image im && im.sprite != null)
                sb.Append(n + ": image " + im.sprite.name + "\n");
            else if (c is Slider s)
                sb.Append(n + ": slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture) + " (" + s.minValue.ToString(CultureInfo.InvariantCulture) + ".." + s.maxValue.ToString(CultureInfo.InvariantCulture) + ")\n");
            else if (c is InputField f)
                sb.Append(n + ": input \"" + f.text + "\"\n");
        }
        return sb.ToString();
    }

    public static int Main(string[] args)
    {
        string prefs = "playerprefs.txt";
        bool testing = false;
        for (int i = 0; i < args.Length; i++)
        {
            // --prefs consumes the next argument as the prefs path. A trailing --prefs with no
            // argument after it is ignored.
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else if (args[i] == "--testing") testing = true;
            else if (args[i] == "--log") Debug.enabled = true;
        }
        Start(prefs, testing);
        Console.Write(Screen());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            // When input is redirected, each command is echoed with "> " so the output reads as a
            // transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line.Trim());
            Console.Write(Run(line));
        }
        return 0;
    }
}
