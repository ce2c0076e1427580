// The engine's part, second half: starts the game at "Splash", steps frames of 0.02 s and reads
// one command a line from standard input (see README.md). What the game prints, the host prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public const float Step = 0.02f;

    static readonly Type[] types = typeof(General).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).ToArray();

    public static void Main()
    {
        // The saved values last between runs, as the engine keeps them; deleting the file is a first start.
        Host.prefsFile = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "truck-transport", "PlayerPrefs.txt");
        // Prefs are read before any scene is built, so the scripts of the first scene find the
        // saved values from the last run.
        Host.ReadPrefs();
        Scenes.Register();
        Host.Load("Splash");
        string line;
        // The loop ends when the game quits or standard input runs out, and both ways reach the
        // save below.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so runs of spaces never make empty words; blank lines and
            // lines starting with # run nothing.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Handlers called through reflection arrive wrapped in TargetInvocationException,
                // so the inner message is printed. A failing command prints "? message" and the
                // next line is still read.
                Console.WriteLine("? " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    public static void Run(string[] words)
    {
        // The words after the second, joined with single spaces: "set Text.text hello   world"
        // gives "hello world", since the split above already dropped the extra spaces.
        string rest = string.Join(" ", words.Skip(2));
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "1.5" parse with a dot whatever the machine's
                // locale.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws on a name that KeyCode lacks.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                Host.Frame(Step);
                break;
            case "click":
                Click(words[1], words.Skip(2).ToArray());
                break;
            case "set":
                Set(words[1], rest);
                break;
            case "trigger":
                // Form: trigger Type kind tag [times], with times defaulting to 1.
                Trigger(Find(words[1]), words[2], words[3], words.Length > 4 ? int.Parse(words[4]) : 1);
                break;
            case "prefs":
                Prefs(words[1], rest);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0] + ": wait, key, click, set, trigger, prefs or show");
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds / Step rounded half to even: "wait 1" runs 50 frames, "wait
        // 0.03" runs 2 (1.5 rounds up), and "wait 0.01" runs none (0.5 rounds down). It stops
        // early once the game quits.
        for (int i = 0; i < Math.Round(seconds / Step) && !Host.quit; i++)
            Host.Frame(Step);
    }

    static Type TypeNamed(string typeName)
    {
        // Only the short name is compared, so namespaces are ignored, and the game's assembly is
        // searched before the engine's.
        return types.FirstOrDefault(t => t.Name == typeName) ?? throw new ArgumentException("no type " + typeName);
    }

    // The component of that type, the active one where there are several.
    public static Component Find(string typeName)
    {
        Type type = TypeNamed(typeName);
        // IsInstanceOfType also matches subclasses, so a base class name finds its derived
        // components.
        Component[] found = Host.Components.Where(type.IsInstanceOfType).ToArray();
        // A component on an active object wins; failing that, an inactive one is taken; failing
        // both, the error names the loaded scene.
        return found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault()
            ?? throw new ArgumentException("no " + typeName + " in scene " + Application.loadedLevelName);
    }

    // A click takes a frame, as a key does: the handler runs, then the frame.
    public static void Click(string target, string[] args)
    {
        // The target must read "Type.Method"; without a dot, parts[1] throws
        // IndexOutOfRangeException.
        string[] parts = target.Split('.');
        Component component = Find(parts[0]);
        // Only public methods are found, and an overloaded name throws AmbiguousMatchException.
        MethodInfo method = component.GetType().GetMethod(parts[1]) ?? throw new ArgumentException("no handler " + target);
        // Each parameter takes the argument word at its own index, converted by Value. Too few
        // words throws, and extra words are ignored.
        method.Invoke(component, method.GetParameters().Select((p, i) => Value(args[i], p.ParameterType)).ToArray());
        // Math.Round(Step / Step) is 1, so exactly one frame follows the handler.
        Wait(Step);
    }

    // The first word names a component in the scene, or a class whose static member is set.
    public static void Set(string target, string value)
    {
        string[] parts = target.Split('.');
        Type type = TypeNamed(parts[0]);
        // A public static member of that name on the class means the chain starts statically, with
        // owner null.
        MemberInfo first = type.GetMember(parts[1], BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
        // Otherwise the first word names a scene component: "set General.levelTimer 60" finds the
        // General component and sets its instance field.
        object owner = first == null ? Find(parts[0]) : null;
        for (int i = 1; i < parts.Length; i++)
        {
            // After the first step, lookups follow the runtime type of the value reached, not the
            // declared type.
            if (owner != null)
                type = owner.GetType();
            // The default lookups see only public members, instance or static.
            FieldInfo field = type.GetField(parts[i]);
            PropertyInfo property = type.GetProperty(parts[i]);
            if (field == null && property == null)
                throw new ArgumentException("no member " + parts[i] + " in " + type.Name);
            // Every part but the last walks one level down; the last part is assigned the
            // converted value.
            if (i < parts.Length - 1)
                owner = field != null ? field.GetValue(owner) : property.GetValue(owner);
            else if (field != null)
                field.SetValue(owner, Value(value, field.FieldType));
            else
                property.SetValue(owner, Value(value, property.PropertyType));
        }
    }

    static object Value(string text, Type type)
    {
        if (type == typeof(Vector3))
        {
            // A vector is written "x,y,z" with dots, as in "1,2.5,0"; fewer than three numbers
            // throws IndexOutOfRangeException.
            float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        // Enums parse by member name. Everything else goes through Convert.ChangeType, so "60"
        // fits an int and "true" fits a bool.
        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // Trigger messages from the active object with that tag, one a frame, as the physics sends them.
    public static void Trigger(Component receiver, string kind, string tag, int times)
    {
        GameObject other = GameObject.FindGameObjectWithTag(tag) ?? throw new ArgumentException("nothing tagged " + tag);
        // The tagged object's own collider is passed if it has one; otherwise a BoxCollider is
        // added so the message carries a collider.
        Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
        // Only the first letter is raised: "enter" gives OnTriggerEnter, "stay" gives
        // OnTriggerStay.
        string message = "OnTrigger" + char.ToUpper(kind[0]) + kind.Substring(1);
        for (int i = 0; i < times; i++)
        {
            // One message and one frame per repeat: times 3 sends three messages over three
            // frames.
            Host.Send(receiver.gameObject, message, collider);
            Host.Frame(Step);
        }
    }

    static void Prefs(string key, string value)
    {
        // An int is tried first, then a float, then a string: "5" is stored as an int, "5.5" as a
        // float, "five" as a string.
        if (int.TryParse(value, out int i))
            PlayerPrefs.SetInt(key, i);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
            PlayerPrefs.SetFloat(key, f);
        else
            PlayerPrefs.SetString(key, value);
    }

    // What a level moves, turns or switches on: the vehicles, the bus stop's camera and markers, the
    // gate, the cameras and the rotators.
    const string Moving = @"^(jeep|truck_?\d|camera2|stoppoint\(Clone\)|Gate|mainCamera|CameraPoint|\w+RotationScript)$";

    static string ColorName(Color c)
    {
        // Only exact matches get a name; any other colour prints through Color.ToString.
        return c.Equals(Color.green) ? "green" : c.Equals(Color.red) ? "red" : c.ToString();
    }

    static void Line(string kind, IEnumerable<string> items)
    {
        // Empty sections print nothing, unlike the prefs and panels lines in Show, which always
        // print.
        if (items.Any())
            Console.WriteLine(kind + ": " + string.Join(", ", items));
    }

    // A panel is on screen when active, with a visible NGUI panel and its slide-in tween played.
    static bool OnScreen(GameObject go)
    {
        // Each property pattern holds only when the component exists, so a missing UIPanel or
        // TweenPosition counts as on screen.
        return go.activeInHierarchy && !(go.GetComponent<UIPanel>() is { alpha: 0 })
            && !(go.GetComponent<TweenPosition>() is { tweenFactor: 0 });
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
        Console.WriteLine("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
        // Panels are objects whose names contain Pan, Canvas or Container, or end in AD.
        Console.WriteLine("panels: " + string.Join(", ", Host.objects.Where(go =>
            Regex.IsMatch(go.name, "Pan|Canvas|Container|AD$") && OnScreen(go)).Select(go => go.name)));
        // Texts come from enabled uGUI Text and NGUI UILabel components on active objects;
        // newlines become spaces, and empty texts are skipped.
        foreach (Component c in Host.Components.Where(c => c.gameObject.activeInHierarchy && c is Behaviour b && b.enabled))
        {
            string text = c is Text t ? t.text : c is UILabel l ? l.text : "";
            if (text != "")
                Console.WriteLine("  " + c.gameObject.name + ": " + text.Replace("\n", " "));
        }
        // Components that are not Behaviours have no enabled flag and are always kept.
        Component[] shown = Host.Components.Where(c => c.gameObject.activeInHierarchy && !(c is Behaviour { enabled: false })).ToArray();
        // Sprites are left out even when their name says Button; a uGUI Button that is not
        // interactable is marked "(can't press)".
        Line("buttons", Host.objects.Where(go => OnScreen(go) && !go.GetComponent<UISprite>() && Regex.IsMatch(go.name, "Button|Btn")).Select(go =>
            go.name + (go.GetComponent<Button>() is { interactable: false } ? " (can't press)" : "")));
        // The all-zero default colour, transparent black, is skipped.
        Line("images", shown.OfType<Image>().Where(i => !i.color.Equals(default(Color))).Select(i => i.name + " " + ColorName(i.color)));
        // Both uGUI Slider and NGUI UISlider are listed, each with its value.
        Line("sliders", shown.Select(c => c is Slider s ? c.name + " " + s.value : c is UISlider u ? c.name + " " + u.value : null).Where(s => s != null));
        // Objects with the same name are grouped: two active truck_1 objects print "truck_1 x2"
        // with only the first one's position and angles. Cameras also print their far clip plane.
        Line("objects", Host.objects.Where(go => go.activeInHierarchy && Regex.IsMatch(go.name, Moving)).GroupBy(go => go.name).Select(g =>
            g.Key + (g.Count() > 1 ? " x" + g.Count() : "") + " at " + g.First().transform.position + " angles " + g.First().transform.eulerAngles
            + (g.First().GetComponent<Camera>() is Camera cam ? " far " + cam.farClipPlane : "")));
        // Only entries starting with "line" are listed, but the header prints whenever anything at
        // all was drawn.
        if (Gizmos.drawn.Count > 0)
            Console.WriteLine("gizmos: " + string.Join("; ", Gizmos.drawn.Where(g => g.StartsWith("line"))));
    }
}
