// The start: does the host's part that Unity does for the game. It builds the scene, loads it,
// runs 60 frames a second of game time and takes the player's actions as typed lines.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Every wait, hold and touch is counted in whole steps of this length. Each step is one
    /// Host.Frame call.
    /// </summary>
    const float FrameLength = 1f / 60;
    /// <summary>
    /// Numbers are parsed the same way on every machine, so "0.5" always means a half whatever the
    /// system's decimal separator is.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    static void Main(string[] args)
    {
        // Arguments are read in pairs. A last flag with no value after it is ignored because of
        // the i + 1 bound, and an unknown flag is skipped together with its value.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // Both options are applied before Scene.Build and Host.StartScene, so random draws and
            // prefs read while the scene builds or starts already see the seed and the loaded
            // prefs.
            if (args[i] == "--seed")
                UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            else if (args[i] == "--prefs")
                PlayerPrefs.Load(args[i + 1]);
        }
        Scene.Build();
        Host.StartScene();
        string line;
        // A null from ReadLine means the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed, so a script
            // file can carry its own notes.
            if (line == "" || line.StartsWith("#"))
                continue;
            // Each command is echoed before it runs, so its output and any "!" error line appear
            // right under it.
            Console.WriteLine("> " + line);
            // A failing command prints one "!" line and the loop goes on to the next command. A
            // missing argument word surfaces here as an index error.
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Exceptions thrown inside methods called through reflection, such as Click's
                // Invoke or a property setter in Set, arrive wrapped in TargetInvocationException.
                // The inner exception's message is the useful one.
                Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    /// <summary>
    /// w[0] is the command and the rest are its arguments. From Main, w always has at least one
    /// word, because blank lines are skipped and empty entries are removed.
    /// </summary>
    internal static void Run(params string[] w)
    {
        switch (w[0])
        {
            case "wait":
                // "wait 1.5" runs 90 frames of 1/60 s.
                Wait(float.Parse(w[1], Invariant));
                break;
            case "key":
                // Key names must match KeyCode exactly, as in "key Space". The key is held for a
                // single frame.
                Hold(Enum.Parse<KeyCode>(w[1]), FrameLength);
                break;
            case "hold":
                Hold(Enum.Parse<KeyCode>(w[1]), float.Parse(w[2], Invariant));
                break;
            case "tap":
                // A tap is a touch with no movement and zero frames of Moved, so it is one Began
                // frame followed by one Ended frame.
                Touch(0, 0);
                break;
            case "swipe":
                // Moves a tenth of the screen width over 0.1 s, which is 6 Moved frames. Any word
                // other than left or right throws, and the error names the two forms.
                Touch(w[1] == "right" ? 0.1f : w[1] == "left" ? -0.1f : throw new Exception("swipe left or swipe right"), 0.1f);
                break;
            case "click":
                // At most one argument is passed to the method. Words after the fourth are
                // ignored.
                Click(Find(w[1]), w[2], w.Length > 3 ? w[3] : null);
                break;
            case "set":
                // The value is the rest of the line joined back with spaces, so a text field can
                // be set to several words.
                Set(Find(w[1]), w[2], string.Join(" ", w.Skip(3)));
                break;
            case "show":
                Show(Find(w[1]));
                break;
            case "prefs":
                // Prints whatever PlayerPrefs.All yields, one entry per line.
                foreach (string p in PlayerPrefs.All())
                    Console.WriteLine(p);
                break;
            default:
                throw new Exception("unknown command " + w[0] + " (wait, key, hold, tap, swipe, click, set, show, prefs)");
        }
    }

    /// <summary>
    /// The frame count is rounded to the nearest whole number. For example, 0.01 s rounds 0.6 up to
    /// one frame, while 0.005 s rounds 0.3 down to zero frames and runs nothing.
    /// </summary>
    static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
            Host.Frame(FrameLength);
    }

    /// <summary>
    /// The key stays in Host.Keys for the whole wait. Math.Max makes even a zero or negative hold
    /// last one frame, so a press is never lost.
    /// </summary>
    static void Hold(KeyCode key, float seconds)
    {
        Host.Keys.Add(key);
        Wait(Math.Max(seconds, FrameLength));
        Host.Keys.Remove(key);
    }

    /// <summary>A touch at the screen's centre: quick, or held while moving by a part of the width.</summary>
    static void Touch(float move, float seconds)
    {
        // Position is in pixels, because Screen.width and Screen.height are used directly.
        var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // This counts Moved frames only. The Began and Ended frames are added around them.
        int frames = (int)Math.Round(seconds / FrameLength);
        // Began gets a frame of its own, so scripts see the press before any movement.
        Host.Touches.Add(new Touch { phase = TouchPhase.Began, position = centre });
        Host.Frame(FrameLength);
        // The offset grows linearly and reaches move times the width on the last frame. For
        // example, with an 800-pixel-wide screen, a right swipe moves by 800·0.1·i/6, which is
        // about 13.3 px at i=1 and 80 px at i=6.
        for (int i = 1; i <= frames; i++)
        {
            // Index 0 is the touch added above. The list is cleared after every gesture, so it is
            // the only touch present.
            Host.Touches[0] = new Touch { phase = TouchPhase.Moved, position = centre + new Vector2(Screen.width * move * i / frames, 0) };
            Host.Frame(FrameLength);
        }
        // Ended keeps the last position: the centre for a tap, the full offset for a swipe.
        Host.Touches[0] = new Touch { phase = TouchPhase.Ended, position = Host.Touches[0].position };
        Host.Frame(FrameLength);
        // Clearing leaves the next frame with no touch, and it lets the next gesture's Add land at
        // index 0 again.
        Host.Touches.Clear();
    }

    /// <summary>A name, then child indexes or names: "GameController/4/0".</summary>
    internal static GameObject Find(string path)
    {
        // The first part is looked up through Host.Find. Each later part is a child index if it
        // parses as an integer, otherwise the first child with that name. In the built scene,
        // "GameController/4/0" is the lift "Winda" of the fifth track.
        string[] parts = path.Split('/');
        GameObject g = Host.Find(parts[0]) ?? throw new Exception("no object " + parts[0]);
        foreach (string p in parts.Skip(1))
        {
            Transform t = g.transform;
            // A part made of digits is always read as an index, so a child whose name is a number
            // can only be reached by its position.
            g = (int.TryParse(p, out int i) ? t.GetChild(i) : Enumerable.Range(0, t.childCount).Select(t.GetChild).FirstOrDefault(c => c.name == p))?.gameObject
                ?? throw new Exception("no child " + p + " in " + g.name);
        }
        return g;
    }

    /// <summary>What a button or an animation event does: a public method of one of the object's scripts.</summary>
    static void Click(GameObject g, string method, string arg)
    {
        // Components are tried in GetComponents order. The first script with a public method of
        // that name and the right number of parameters (0 or 1) is called, and the search stops
        // there.
        foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null)
                continue;
            // The single text argument is converted by Parse to the type of the method's
            // parameter.
            object[] values = arg == null ? null : new[] { Parse(m.GetParameters()[0].ParameterType, arg) };
            // A method returning IEnumerator is started as a coroutine on the same script, so its
            // body runs over the following frames rather than right away.
            if (m.Invoke(b, values) is IEnumerator routine)
                b.StartCoroutine(routine);
            return;
        }
        throw new Exception("no script of " + g.name + " has " + method);
    }

    /// <summary>What the inspector does: the object's active box, or a public field or property of one of its components.</summary>
    static void Set(GameObject g, string name, string value)
    {
        // "active" is checked before any component member, so a component member named active
        // cannot be set this way.
        if (name == "active")
        {
            g.SetActive(bool.Parse(value));
            return;
        }
        foreach (Component c in g.GetComponents<Component>())
        {
            // GetMember sees public members only. The first field, or property with a setter,
            // wins, and a method of that name is passed over.
            MemberInfo m = c.GetType().GetMember(name).FirstOrDefault(x => x is FieldInfo || x is PropertyInfo p && p.CanWrite);
            if (m is FieldInfo f)
                f.SetValue(c, Parse(f.FieldType, value));
            else if (m is PropertyInfo p)
                p.SetValue(c, Parse(p.PropertyType, value));
            else
                continue;
            return;
        }
        throw new Exception("no component of " + g.name + " has " + name);
    }

    /// <summary>
    /// Vectors are written as numbers separated by commas with no spaces, as in "1,2.5,0"; extra
    /// numbers are ignored. Enums take their member name, and anything else goes through
    /// Convert.ChangeType with the invariant culture.
    /// </summary>
    static object Parse(Type type, string s)
    {
        float[] n() => s.Split(',').Select(x => float.Parse(x, Invariant)).ToArray();
        // A GameObject argument is written as a Find path, as in "set X target GameController/2".
        if (type == typeof(GameObject))
            return Find(s);
        if (type == typeof(Vector3))
            return new Vector3(n()[0], n()[1], n()[2]);
        if (type == typeof(Vector2))
            return new Vector2(n()[0], n()[1]);
        if (type.IsEnum)
            return Enum.Parse(type, s);
        return Convert.ChangeType(s, type, Invariant);
    }

    /// <summary>
    /// An object whose own flag is on but which is inactive in the hierarchy is shown as "hidden by
    /// a parent".
    /// </summary>
    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name}: {(g.activeInHierarchy ? "active" : g.activeSelf ? "hidden by a parent" : "inactive")} at {g.transform.position}, {g.transform.childCount} children");
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c), true));
            // DeclaredOnly keeps inherited Component properties out of the list. enabled comes
            // from a base class, so it is appended separately, and the null check drops it for
            // components that have no such property.
            var states = c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite || p.Name == "isPlaying")
                .Append(c.GetType().GetProperty("enabled")).Where(p => p != null);
            // Properties are listed first, then public fields.
            values = states.Select(p => p.Name + "=" + Format(p.GetValue(c), true)).Concat(values);
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", values)}");
        }
    }

    /// <summary>
    /// The deep flag is passed along unchanged through lists but switched off inside an expanded
    /// object, so plain objects are opened one level only. For example, PlayerAnimator.Poses prints
    /// as [{id=0, Name="Worker", Prize=0, Wait=WorkerWait, …}, …].
    /// </summary>
    static string Format(object v, bool deep)
    {
        switch (v)
        {
            case null:
                return "null";
            case UnityEngine.Object o:
                // The Unity object's bool test is false for a destroyed object even though the
                // reference is not null.
                return o ? o.name : "destroyed";
            // Strings are matched before IEnumerable, which they also implement; otherwise they
            // would print as a list of characters.
            case string s:
                return "\"" + s + "\"";
            case IEnumerable list:
                return "[" + string.Join(", ", list.Cast<object>().Select(x => Format(x, deep))) + "]";
            default:
                Type t = v.GetType();
                // Primitives, enums, UnityEngine types such as Vector3 or Color, and anything met
                // while deep is off are printed through Convert.ToString with the invariant
                // culture.
                if (t.IsPrimitive || t.IsEnum || t.Namespace == "UnityEngine" || !deep)
                    return Convert.ToString(v, Invariant);
                return "{" + string.Join(", ", t.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(v), false))) + "}";
        }
    }
}
