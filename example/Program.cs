// The host's part: builds a scene in code as the Unity scene holds it, runs it, and delivers
// what the player and the engine would (button presses, animation events, axes, contacts).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Keys are the names accepted as the first command-line argument.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "menu", Scenes.Menu },
        { "ads", Scenes.Ads },
        { "fightingGameMode", Scenes.FightingGameMode },
        { "office environment", Scenes.OfficeEnvironment },
    };

    static void Main(string[] args)
    {
        // Scene loads asked for by the game also go through Load.
        Host.LevelLoader = Load;
        // A local game server is started on a free port, and its address is given to
        // ServerCallHandler.
        ServerCallHandler.ServerAddress = GameServer.Start(GameServer.FreePort());
        // The optional second argument sets the dev level, and the third names a GAME_MODE member.
        // Enum.Parse throws on a name that does not match a member.
        if (args.Length > 1) Scenes.DevLevel = int.Parse(args[1]);
        if (args.Length > 2) Constants.SelectedGameMode = Enum.Parse<Constants.GAME_MODE>(args[2]);
        Load(args.Length > 0 ? args[0] : "menu");
        // The dev level applies only to the first load, so later loads are not in dev mode.
        Scenes.DevLevel = 0;
        string line;
        // Reads commands from standard input until it ends. Blank lines and lines starting with #
        // are skipped, and each command is echoed after "> ".
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }

    static void Load(string scene)
    {
        // An unknown name prints the list of scenes and leaves the current scene as it is.
        if (!scenes.ContainsKey(scene)) { Console.WriteLine("No scene " + scene + "; scenes: " + string.Join(", ", scenes.Keys)); return; }
        Host.Reset(true);
        Host.Load(scenes[scene]);
        Console.WriteLine("Scene " + scene + " loaded");
        Host.Step();
    }

    /// <summary>
    /// Built-in commands come first. Any other first word is taken as an object name, the second as
    /// a message, and the rest as arguments.
    /// </summary>
    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait": Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); return;
            // Every word between "axis" and the last word forms the axis name. "axis Mouse X 0.5"
            // sets "Mouse X" to 0.5.
            case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), float.Parse(w[w.Length - 1], CultureInfo.InvariantCulture)); return;
            case "collide": Host.Collide(Find(w[1]), Find(w[2])); Host.Step(); return;
            case "trigger": Host.Trigger(Find(w[1]), Find(w[2])); Host.Step(); return;
            case "show": Show(); return;
            case "inspect": Inspect(w[1], w.Skip(2)); return;
        }
        GameObject target = Find(w[0]);
        if (target == null) { Console.WriteLine("No object " + w[0]); return; }
        if (w.Length < 2) { Console.WriteLine("Usage: <object> <message> [args]"); return; }
        object[] args = w.Skip(2).Select(Value).ToArray();
        // Only the first argument reaches SendMessage, unless the message takes an AnimationEvent.
        object arg = args.Length == 0 ? null : args[0];
        if (TakesAnimationEvent(target, w[1]))
            arg = new AnimationEvent { intParameter = args.OfType<int>().FirstOrDefault(), floatParameter = args.Length > 1 ? Convert.ToSingle(args[1]) : 0f };
        target.SendMessage(w[1], arg);
        Host.Step();
    }

    /// <summary>
    /// Tries an int first, then a float, then falls back to the word itself: "3" becomes int 3,
    /// "3.5" becomes float 3.5, and "x" stays a string. Both use invariant culture.
    /// </summary>
    static object Value(string s)
    {
        int i;
        float f;
        if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return s;
    }

    static bool TakesAnimationEvent(GameObject target, string message)
    {
        // Matches any MonoBehaviour instance method, public or not, with this name and exactly one
        // AnimationEvent parameter.
        return target.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .Any(m => m.Name == message && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(AnimationEvent));
    }

    static GameObject Find(string name)
    {
        GameObject[] all = Host.Scene.Where(g => g.name == name).ToArray();
        // An active object with the name is preferred. Otherwise the first inactive one is
        // returned, or null if none has the name.
        return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
    }

    // Like the editor's inspector: each component, enabled or not, with its public fields (an Animator: the named
    // bool parameters), or a class's static fields.
    static void Inspect(string name, IEnumerable<string> parameters)
    {
        // The name is looked up as a type in the game's assembly, the one holding Constants. If
        // found, its public static fields are printed before any objects of that name.
        Type type = typeof(Constants).Assembly.GetType(name);
        if (type != null) Console.WriteLine(name + " " + string.Join(" ", type.GetFields(BindingFlags.Static | BindingFlags.Public).Select(f => f.Name + "=" + Text(f.GetValue(null)))));
        foreach (GameObject g in Host.Scene.Where(g => g.name == name))
            foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Text(f.GetValue(c)));
                // For an Animator, its fields are replaced by the bool parameters named in the
                // command.
                if (c is Animator) fields = parameters.Select(p => p + "=" + ((Animator)c).GetBool(p));
                if (c is Behaviour) fields = fields.Prepend("enabled=" + ((Behaviour)c).enabled);
                Console.WriteLine(name + " " + c.GetType().Name + " " + string.Join(" ", fields));
            }
    }

    static string Text(object v)
    {
        // Arrays print element by element, recursively.
        if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]";
        // Non-enum structs from the game's assembly print as their field names and values.
        if (v is ValueType && !(v is Enum) && v.GetType().Assembly == typeof(Constants).Assembly)
            return "{" + string.Join(" ", v.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(v)))) + "}";
        // A live component prints as its object's name and position, and another live Unity object
        // as its name. Destroyed objects and everything else fall through to string concatenation,
        // which turns null into an empty string.
        return v is UnityEngine.Object o && o ? (o is Component ? ((Component)o).name + " " + ((Component)o).transform.position : o.name) : v + "";
    }

    static void Show()
    {
        foreach (GameObject g in Host.Scene)
        {
            string text = g.GetComponent<TextMesh>() != null ? g.GetComponent<TextMesh>().text
                : g.GetComponent<UnityEngine.UI.Text>() != null ? g.GetComponent<UnityEngine.UI.Text>().text : null;
            // Each line shows the name, an inactive mark, position and rotation, scale only when
            // it is not one, and any TextMesh or UI text in quotes.
            Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " " + g.transform.position + " rot " + g.transform.eulerAngles + (g.transform.localScale != Vector3.one ? " scale " + g.transform.localScale : "") + (text != null ? " \"" + text + "\"" : ""));
        }
    }
}
