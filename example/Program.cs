// The start: does the engine's part and no more. Builds the menu (scene 0), hands the level (scene 1)
// to the engine stand-in for LoadSceneAsync, then reads commands from standard input, one a line; after
// each it runs a frame and prints what the screen shows and what the stand-ins did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SWS;

public static class Program
{
    /// <summary>Seconds a frame: 50 frames a second.</summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Numbers are parsed and printed with '.' whatever the system culture, so "wait 0.5" reads the
    /// same on every machine.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main()
    {
        // The builders must be registered before Load, which looks scene 0 up by index. The first
        // frame runs the menu's Start before anything is printed.
        Scenes.Register();
        Host.Load(0);
        Host.Frame(Step);
        Print();
        // Reading stops at the end of input, when ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Repeated spaces give no empty words. A blank line is skipped with no frame and no
            // print.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            // A bad number, key name or failing command prints its message, and the loop goes on
            // to print the screen.
            try { Run(words); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            // Print returns true once a "quit" event has been recorded, which ends the program.
            if (Print()) return;
        }
    }

    static void Run(string[] w)
    {
        // The count includes the command word. For move, the object name may contain spaces and
        // the last three words are x y z, so "move FPS Player 25 0 0" finds "FPS Player".
        int need = w[0] switch { "wait" or "key" => 2, "set" => 3, "move" => 5, _ => 1 };
        if (w.Length < need) { Console.WriteLine($"{w[0]}: {need - 1} argument(s) needed"); return; }
        // This is null in the level scene, where set and the menu commands report that there is no
        // menu.
        var menu = Host.Objects.Select(o => o.GetComponent<MainMenue>()).FirstOrDefault(m => m != null);
        switch (w[0])
        {
            case "wait":
                // Both wait and key return early: wait runs its own frames, and key's frame is the
                // one with the key held, so the shared frame at the end is not added.
                Wait(float.Parse(w[1], Inv));
                return;
            case "key":
                Host.Frame(Step, Enum.Parse<KeyCode>(w[1]));
                return;
            case "move":
                var name = string.Join(' ', w[1..^3]);
                var o = GameObject.Find(name);
                if (o == null) { Console.WriteLine("no object named " + name); return; }
                o.transform.position = new Vector3(float.Parse(w[^3], Inv), float.Parse(w[^2], Inv), float.Parse(w[^1], Inv));
                break;
            case "set":
                // The second word names a public field of MainMenue, and the value's type picks
                // the case. An unknown name gives null from GetField and falls to the default.
                switch (menu == null ? null : typeof(MainMenue).GetField(w[1])?.GetValue(menu))
                {
                    case Slider s: s.value = float.Parse(w[2], Inv); break;
                    // The scene wires the toggle's value change to AutomaticFiringToggleFunc.
                    case Toggle t: t.isOn = w[2] is "on" or "true" or "1"; menu.AutomaticFiringToggleFunc(); break;
                    default: Console.WriteLine("no slider or toggle named " + w[1] + " here"); return;
                }
                break;
            default:
                // DeclaredOnly keeps inherited members such as GetComponent from being taken as
                // commands.
                var method = typeof(MainMenue).GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                var ps = method?.GetParameters();
                if (method == null) { Console.WriteLine("unknown command: " + w[0]); return; }
                if (menu == null) { Console.WriteLine("no menu in this scene"); return; }
                // Only reached when the method takes at least one parameter, since a single word
                // always exceeds zero. For example, "StorePanelFunc" alone prints that it needs an
                // Int32.
                if (w.Length <= ps.Length) { Console.WriteLine($"{w[0]} needs a {ps[0].ParameterType.Name} argument"); return; }
                // Each following word is converted to its parameter's type, so "StorePanelFunc 1"
                // passes the int 1; words beyond the parameters are ignored.
                var args = ps.Select((p, i) => Convert.ChangeType(w[i + 1], p.ParameterType, Inv)).ToArray();
                // DoNotWrapExceptions makes the error line show the method's own exception rather
                // than a TargetInvocationException.
                method.Invoke(menu, BindingFlags.DoNotWrapExceptions, null, args, Inv);
                break;
        }
        // One frame after each command lets Update and coroutines react before Print runs.
        Host.Frame(Step);
    }

    /// <summary>Runs frames for that many seconds.</summary>
    public static void Wait(float seconds)
    {
        // The frame count is rounded: 0.06 gives 3 frames, and anything under 0.01 gives none.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Host.Frame(Step);
    }

    /// <summary>Prints each active object with its active children, then the stand-ins' events; true on quit.</summary>
    static bool Print()
    {
        // One line per active root object, listing it and then its active descendants depth first.
        foreach (var o in Host.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
            Console.WriteLine("  " + string.Join(" | ", Below(o).Prepend(o).Select(Describe)));
        if (Time.timeScale != 1) Console.WriteLine("  time scale " + Time.timeScale);
        foreach (var e in Host.Events) Console.WriteLine("  * " + e);
        // The check for quit must come before Clear, which empties the events for the next
        // command.
        bool quit = Host.Events.Contains("quit");
        Host.Events.Clear();
        return quit;
    }

    /// <summary>
    /// An inactive child hides its whole subtree, because its descendants are never visited.
    /// </summary>
    static IEnumerable<GameObject> Below(GameObject o) =>
        Host.Objects.Where(c => c.transform.parent == o.transform && c.activeInHierarchy).SelectMany(c => Below(c).Prepend(c));

    static string Describe(GameObject o)
    {
        var s = o.name;
        if (o.GetComponent<Text>() is Text t) s += $" \"{t.text}\"";
        if (o.GetComponent<Slider>() is Slider sl) s += " = " + sl.value.ToString(Inv);
        if (o.GetComponent<Toggle>() is Toggle tg) s += tg.isOn ? " [on]" : " [off]";
        if (o.GetComponent<Button>() is Button b) s += " " + b.image.color;
        if (o.GetComponent<AudioSource>() is AudioSource a) s += " volume " + a.volume.ToString(Inv) + (a.loop ? " looping" : "");
        // An animator with no integers set prints as empty and is left out.
        if (o.GetComponent<Animator>() is Animator an && an.ToString() != "") s += " animator " + an;
        if (o.GetComponent<NavMeshAgent>() is NavMeshAgent ag) s += " speed " + ag.speed.ToString(Inv);
        if (o.GetComponent<navMove>() is navMove n) s += $" on {n.pathContainer.gameObject.name}" + (n.moveToPath ? ", moving" : ", still");
        // A position at the origin and an identity rotation are left out to keep lines short.
        if (!o.transform.position.Equals(default(Vector3))) s += " at " + o.transform.position;
        if (!o.transform.rotation.IsIdentity) s += " turned " + o.transform.eulerAngles;
        return s;
    }
}
