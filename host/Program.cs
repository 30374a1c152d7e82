// The host: does what the Unity player would do for the scripts. It loads scene 0 of the build
// settings, runs frames and takes the player's input from standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The folder that keeps the PlayerPrefs file (the save).
        PlayerPrefs.folder = args.Length > 0 ? args[0] : "save";
        BuildSettings.Start();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            // A bad command, such as an unknown object, type or field or an unparsable number,
            // only prints its message and the session goes on. Exceptions thrown inside script
            // methods are caught earlier, by Engine.Send.
            try
            {
                Command(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("host: " + e.Message);
            }
        }
        // End of input leaves as quit does.
        if (!Application.quit) Command("quit");
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // rest is the text after the command word, with its inner spaces kept. For "type
        // InputField#0.text hello  world" it is "InputField#0.text hello  world", and the type
        // case then drops the field spec to leave "hello  world".
        string rest = line.Substring(line.IndexOf(words[0]) + words[0].Length).Trim();
        switch (words[0])
        {
            // call, key, trigger and press each run one frame afterwards, so Start, Update and due
            // Invokes see the change. stick, type and toggle only set values, which act on the
            // next frame some later command runs.
            case "call":
                Call(words[1], words.Skip(2).ToArray());
                Engine.Frame();
                break;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame();
                break;
            case "stick":
                ETCJoystick stick = Engine.Live<ETCJoystick>().First();
                stick.axisX.axisValue = Float(words[1]);
                stick.axisY.axisValue = Float(words[2]);
                break;
            case "wait":
                // Runs round(seconds × 30) frames: "wait 2" runs 60 frames, and "wait 0.01" runs
                // none.
                Engine.Run(Float(words[1]));
                break;
            case "trigger":
                Engine.Trigger(Object(words[1]), Object(words[2]));
                Engine.Frame();
                break;
            case "type":
                ((InputField)Field(words[1])).text = rest.Substring(words[1].Length).Trim();
                break;
            case "toggle":
                ((Toggle)Field(words[1])).isOn = bool.Parse(words[2]);
                break;
            case "press":
                ((Button)Field(words[1])).onClick.Invoke();
                Engine.Frame();
                break;
            // Prints each non-empty text of an enabled Text on an active object, in hierarchy
            // order, with the active scene first and kept objects after.
            case "screen":
                foreach (GameObject g in Engine.Scene().Where(g => g.activeInHierarchy))
                    foreach (Text t in g.GetComponents<Text>())
                        if (t.enabled && t.text != "") Console.WriteLine(t.text);
                break;
            case "prefs":
                Console.WriteLine(PlayerPrefs.GetString(words[1]));
                break;
            case "quit":
                // The player leaves the app: the engine tells the scripts it pauses.
                Engine.Pause();
                Application.Quit();
                break;
            default:
                Console.WriteLine("host: unknown command " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Object(string name)
    {
        return Engine.Find(name) ?? throw new Exception("no object " + name);
    }

    /// <summary>Type[#n]: the n-th live component of that type, in creation order.</summary>
    public static Component Component(string spec)
    {
        string[] p = spec.Split('#');
        // The type is looked up by full name in the game scripts' assembly, then as UnityEngine.UI
        // plus that name. "Button#2" is the third live Button in creation order, and n defaults to
        // 0.
        Type t = typeof(UserManager).Assembly.GetType(p[0]) ?? typeof(GameObject).Assembly.GetType("UnityEngine.UI." + p[0])
            ?? throw new Exception("no type " + p[0]);
        int n = p.Length > 1 ? int.Parse(p[1]) : 0;
        return Engine.Live(t).ElementAtOrDefault(n) ?? throw new Exception("no live " + spec);
    }

    /// <summary>Type[#n].field: that field of the n-th live component of that type.</summary>
    static object Field(string spec)
    {
        // The last dot splits off the member, so namespaced types work: "A.B#1.field" reads field
        // of A.B#1. GetField without flags finds only public fields.
        int dot = spec.LastIndexOf('.');
        Component c = Component(spec.Substring(0, dot));
        return c.GetType().GetField(spec.Substring(dot + 1)).GetValue(c);
    }

    public static void Call(string spec, string[] args)
    {
        int dot = spec.LastIndexOf('.');
        Component c = Component(spec.Substring(0, dot));
        string name = spec.Substring(dot + 1);
        // Any visibility is accepted; among overloads with the same argument count, the first one
        // returned is taken.
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
            ?? throw new Exception("no method " + spec);
        object[] values = m.GetParameters().Select((p, i) => Value(p.ParameterType, args[i])).ToArray();
        Engine.Send(c, name, values);
    }

    static object Value(Type t, string s)
    {
        // Enums parse by member name and strings pass through unchanged. Anything else goes
        // through Convert with invariant culture, so "3" becomes 3 for an int and "true" becomes
        // true for a bool.
        if (t.IsEnum) return Enum.Parse(t, s);
        if (t == typeof(string)) return s;
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }
}
