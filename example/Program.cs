// The start: a console program that does the engine's part. It builds the scenes, runs the frames and
// passes on what a player does, typed as commands, one a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        // The PlayerPrefs file is read on first use, so its path has to be set here, before any
        // scene reads a setting.
        Host.prefsFile = args.Length > 0 ? args[0] : "game.prefs";
        // Register has to run before any LoadLevel, because Host.Load only builds indexes found in
        // Host.scenes and otherwise just prints "no scene N".
        Scenes.Register();
        Application.LoadLevel(0);
        Console.WriteLine("scene 0 loaded");
        string line;
        // Input ends at end of stream or once Application.Quit has set Host.quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets repeated spaces pass, and a blank line gives no words, so it
            // is skipped.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (w.Length > 0) Run(w);
            }
            catch (Exception e)
            {
                // A missing word, a bad number or an unknown object throws; its message is printed
                // and the loop reads the next command.
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                int n = int.Parse(w[1]);
                // Each frame advances 0.1 s of game time, so "frames 20" runs 2 s at timeScale 1;
                // a quit during the run stops it early.
                for (int i = 0; i < n && !Host.quit; i++) Host.Frame(0.1f);
                Console.WriteLine(n + " frames ran; scene " + Host.scene);
                break;
            case "touch":
                Host.Touch(float.Parse(w[1]), float.Parse(w[2]));
                // Host.Frame clears the touches at its end, so a touch is seen by one frame only.
                Console.WriteLine("a finger at " + w[1] + "," + w[2] + " during the next frame");
                break;
            case "enter":
                Host.Trigger(GameObject.Find("Player"), Active(w[1]));
                Console.WriteLine("the player entered " + w[1]);
                break;
            case "call":
                // An optional fourth word becomes a single int argument, as in "call LevelChoice
                // SelectLevel 1".
                object[] arg = w.Length > 3 ? new object[] { int.Parse(w[3]) } : new object[0];
                // GetMethod with no flags matches only public methods; the first component that
                // has one is used, and First throws when none has.
                Component target = Active(w[1]).components.First(c => c.GetType().GetMethod(w[2]) != null);
                // DoNotWrapExceptions lets the method's own exception reach the catch in Main with
                // its own message, not wrapped in a TargetInvocationException.
                target.GetType().GetMethod(w[2]).Invoke(target, BindingFlags.DoNotWrapExceptions, null, arg, null);
                Console.WriteLine(target.GetType().Name + "." + w[2] + " called");
                break;
            case "load":
                Application.LoadLevel(int.Parse(w[1]));
                Console.WriteLine("scene " + Host.scene + " is active");
                break;
            case "show":
                Show(w[1]);
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("commands: frames N, touch X Y, enter NAME, call NAME METHOD [ARG], load N, show NAME, quit");
                break;
        }
    }

    static GameObject Active(string name)
    {
        return GameObject.Find(name) ?? throw new Exception("no active object " + name);
    }

    static void Show(string name)
    {
        // Host.objects also holds inactive objects, so unlike Find this can show a hidden popup.
        GameObject g = Host.objects.FirstOrDefault(o => o.name == name);
        if (g == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Console.WriteLine(name + (g.activeInHierarchy ? " (active)" : " (inactive)"));
        foreach (Component c in g.components)
        {
            // This drops the name field inherited from UnityEngine.Object; internal fields such as
            // destroyed are not public and never appear.
            var fields = c.GetType().GetFields().Where(f => f.DeclaringType != typeof(UnityEngine.Object));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(c)))));
        }
    }

    static string Format(object value)
    {
        // A value whose ToString is the default type name, such as Color or Rect, is printed as
        // its public fields, so a white Color shows as (1, 1, 1, 1); a GameObject prints its name.
        return value == null ? "null" : value is float f ? Host.Format(f) : value is string s ? "\"" + s + "\""
            : value is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]"
            : value.ToString() == value.GetType().ToString() ? "(" + string.Join(", ", value.GetType().GetFields().Select(f => Format(f.GetValue(value)))) + ")"
            : value.ToString();
    }
}
