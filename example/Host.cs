/*
 * Builds each scene from Scenes' text lines into Engine objects, then runs the game's scripts
 * frame by frame while console commands stand in for the player's taps, held buttons, sticks and
 * physics contacts. Build creates objects and components line by line and sets plain fields at
 * once. Reference fields wait until every object exists, and Wire then fills the fields still null
 * by name and alias. Do parses one command, acts on the live scripts through reflection or on
 * Engine, then calls Step. Step advances a frame and rebuilds the scene if the game asked to load
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's scripts: builds the scenes, runs the loop and turns typed
/// commands into the player's touches and the physics contacts.
/// </summary>
public class Host
{
    /// <summary>
    /// The game's own assembly; Wire and Placeholder use it to tell the game's scripts from engine
    /// and library types.
    /// </summary>
    static readonly Assembly Game = typeof(GameManager).Assembly;
    /// <summary>
    /// Component types by short name, from the game and from the UnityEngine assembly, so a scene
    /// part such as BoxCollider maps to a type; ToDictionary throws if two types share a name.
    /// </summary>
    static readonly Dictionary<string, Type> Types = Game.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
        .Where(t => typeof(Component).IsAssignableFrom(t)).ToDictionary(t => t.Name);
    /// <summary>Hold buttons: the script they drive and the handler pair they press.</summary>
    static readonly Dictionary<string, Tuple<Type, string>> HoldButtons = new Dictionary<string, Tuple<Type, string>> {
        { "CraneDown", Tuple.Create(typeof(CranController), "Down") }, { "CraneUp", Tuple.Create(typeof(CranController), "Up") },
        { "MCraneDown", Tuple.Create(typeof(MobileCran), "Down") }, { "MCraneUp", Tuple.Create(typeof(MobileCran), "Up") },
        { "LifterUp", Tuple.Create(typeof(PalletJack), "Up") }, { "LifterDown", Tuple.Create(typeof(PalletJack), "Down") },
    };
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public void MainMenu()
    {
        Build(Scenes.MainMenu());
    }

    /// <summary>The gameplay scene; a level number starts that level through LevelManager's test switch.</summary>
    public void Gameplay(int testLevel = 0)
    {
        // Without a level number the test switch is off and level 1 is passed; with 5, for
        // example, LevelManager gets testLevel=True and testLevelNum=5.
        Build(Scenes.Gameplay(testLevel > 0, Math.Max(testLevel, 1)));
    }

    void Build(IEnumerable<string> lines)
    {
        // Clears the previous scene's objects and any stick axes left by axis commands, so a
        // rebuild starts from nothing.
        Engine.Clear();
        CF2Input.ResetAxes();
        // Objects by full path; a child's line must come after its parent's, since the parent is
        // looked up here.
        var made = new Dictionary<string, GameObject>();
        // Reference fields are deferred because their targets may be declared on later lines.
        var references = new List<Tuple<Component, FieldInfo, string>>();
        foreach (string line in lines)
        {
            // Parts are split on single spaces, so no value may contain a space.
            string[] parts = line.Split(' ');
            string path = parts[0].TrimStart('-');
            int slash = path.LastIndexOf('/');
            // Only the last path segment becomes the name; a RectTransform part goes to the
            // constructor instead of being added like the other components.
            var o = new GameObject(path.Substring(slash + 1), parts.Contains("RectTransform") ? new[] { typeof(RectTransform) } : new Type[0]);
            // A top-level name has slash -1, so only a path with a parent segment is reparented.
            if (slash > 0)
            {
                o.transform.parent = made[path.Substring(0, slash)].transform;
            }
            // The leading - is read from the raw token, because path already had it trimmed.
            o.SetActive(!parts[0].StartsWith("-"));
            // A later line with the same path replaces this entry, so with repeated paths each
            // child attaches to the copy made just before it.
            made[path] = o;
            // A field=value part sets a field on the most recent component of the same line, so
            // one must follow a component part.
            Component last = null;
            foreach (string part in parts.Skip(1).Where(p => p != "RectTransform"))
            {
                int eq = part.IndexOf('=');
                // Tag, position, angle and scale prefixes are tested before the = check, so their
                // values never reach the field branch.
                if (part[0] == '#') o.tag = part.Substring(1);
                else if (part[0] == '@') o.transform.localPosition = Vector(part);
                else if (part[0] == '^') o.transform.localEulerAngles = Vector(part);
                else if (part[0] == '%') o.transform.localScale = Vector(part);
                else if (eq < 0)
                {
                    // A trailing * marks a trigger; the cast means only collider types may carry
                    // it.
                    last = o.AddComponent(Types[part.TrimEnd('*')]);
                    if (part.EndsWith("*")) ((Collider)last).isTrigger = true;
                }
                else
                {
                    // GetField(name) finds public fields only.
                    FieldInfo field = last.GetType().GetField(part.Substring(0, eq));
                    string value = part.Substring(eq + 1);
                    // Unity objects and arrays name other objects and wait for the reference pass;
                    // enums parse by name, and all else converts with the invariant culture, so
                    // "0.5" becomes 0.5f for a float field.
                    if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsArray)
                        references.Add(Tuple.Create(last, field, value));
                    else
                        field.SetValue(last, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value)
                            : Convert.ChangeType(value, field.FieldType, Invariant));
                }
            }
        }
        // Every object exists now, so each named target can be found; a comma list fills an array,
        // so levels=btnLevel1,…,btnLevel12 gives 12 elements.
        foreach (var r in references)
        {
            r.Item2.SetValue(r.Item1, Reference(r.Item2.FieldType, r.Item3.Split(','), r.Item1.gameObject));
        }
        // Wire runs after the explicit references, so it fills only fields the scene left null.
        Wire();
        // OnDrawGizmos is called by the Unity editor, not by the game loop, so each WayPoints gets
        // it invoked once here before the first frame.
        foreach (WayPoints path in Engine.objects.SelectMany(o => o.GetComponents<WayPoints>()))
        {
            typeof(WayPoints).GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(path, null);
        }
        Engine.Frame();
    }

    static Vector3 Vector(string part)
    {
        // Drops the one-character prefix and reads three invariant-culture numbers, so @3,0,3
        // gives (3,0,3); fewer than three throws.
        float[] v = part.Substring(1).Split(',').Select(x => float.Parse(x, Invariant)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }

    /// <summary>
    /// Fills what the editor had filled: each reference field that the scene leaves empty gets the
    /// object of its name (or of its alias) among its own object's children, else in the scene,
    /// else a blank placeholder named after the field.
    /// </summary>
    static void Wire()
    {
        // Only scripts from the game's assembly are wired; engine and library components keep
        // their fields.
        var scripts = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.GetType().Assembly == Game).ToList();
        foreach (MonoBehaviour script in scripts)
        {
            // Public fields still null only; value-type fields are never null, and values set by
            // the scene or by initializers stay.
            foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
            {
                Type type = field.FieldType;
                string alias;
                // alias stays null when the field name has none, and Reference skips null names.
                Scenes.Aliases.TryGetValue(field.Name, out alias);
                object value;
                // Collections become empty, and materials, clips and sprites get a fresh instance
                // named after the field instead of a search. Strings stay null. Otherwise the
                // object is searched for by name, and a placeholder is used if none matches.
                if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                else if (typeof(IList).IsAssignableFrom(type)) value = Activator.CreateInstance(type);
                else if (type == typeof(Material)) value = new Material(field.Name);
                else if (type == typeof(AudioClip)) value = new AudioClip(field.Name);
                else if (type == typeof(Sprite)) value = new Sprite { name = field.Name };
                else if (type == typeof(string)) continue;
                else value = Reference(type, new[] { field.Name, alias }, script.gameObject) ?? Placeholder(field.Name, type);
                // For a game script type that matched nothing, value is null and the field stays
                // unset.
                field.SetValue(script, value);
            }
        }
    }

    static object Reference(Type type, string[] names, GameObject owner)
    {
        // An array gets one element per name, each resolved on its own; a name that matches
        // nothing leaves null in its slot.
        if (type.IsArray)
        {
            Array array = Array.CreateInstance(type.GetElementType(), names.Length);
            for (int i = 0; i < names.Length; i++) array.SetValue(Reference(type.GetElementType(), new[] { names[i] }, owner), i);
            return array;
        }
        // Materials are not searched for: a new one is named after the first name.
        if (type == typeof(Material)) return new Material(names[0]);
        // The owner and its descendants are searched before the whole scene.
        var own = owner.GetComponentsInChildren<Transform>().Select(t => t.gameObject).ToList();
        // Order: owned objects matching each name in turn, then scene-wide Find with the names
        // reversed. For a field excavator with alias Excavator that is children named excavator,
        // then Excavator, then Find("Excavator"), then Find("excavator").
        var candidates = names.Where(n => n != null).SelectMany(n => own.Where(o => o.name == n))
            .Concat(names.Reverse().Where(n => n != null).Select(Find)).Where(o => o != null);
        // The first candidate carrying the requested type wins; a name match without it is passed
        // over, and no match gives null.
        return candidates.Select(o => As(o, type)).FirstOrDefault(v => v != null);
    }

    static object As(GameObject o, Type type)
    {
        // GameObject and Transform come straight from the object; any other type takes its first
        // component of that type, subclasses included.
        if (type == typeof(GameObject)) return o;
        if (type == typeof(Transform)) return o.transform;
        return o.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    static object Placeholder(string name, Type type)
    {
        // Game script types get no placeholder, so their fields stay null.
        if (type.Assembly == Game) return null;
        var o = new GameObject(name);
        // The placeholder is inactive, so contact commands given its name are refused by InScene.
        o.SetActive(false);
        return type == typeof(GameObject) || type == typeof(Transform) ? As(o, type) : o.AddComponent(type);
    }

    /// <summary>The first active object of that name (else the first), skipping destroyed ones; Parent/Child names a child.</summary>
    public static GameObject Find(string name)
    {
        // Each later path segment is searched among all descendants of the previous match, not
        // only its direct children.
        string[] path = name.Split('/');
        // The o test drops destroyed objects through Unity's bool conversion; OrderBy is stable,
        // so active objects come first and creation order breaks ties.
        GameObject found = Engine.objects.Where(o => o.name == path[0] && o).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        foreach (string child in path.Skip(1))
        {
            // Once a step finds nothing, every later step stays null.
            found = found == null ? null : found.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.gameObject)
                .Where(o => o.name == child).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        }
        return found;
    }

    /// <summary>Runs one command line; every command but show and wait lets one frame pass after it.</summary>
    public void Do(string line)
    {
        // Text after # is ignored, and tokens split on spaces or tabs.
        string[] a = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        switch (a[0])
        {
            case "wait":
                // Seconds become whole frames by rounding; at a frame time of 0.02, wait 1 runs 50
                // steps, and no extra step follows.
                for (int i = 0; i < Math.Round(float.Parse(a[1], Invariant) / Engine.FrameTime); i++) Step();
                return;
            case "show":
                // Show only prints, and it returns before the trailing Step, so time does not
                // move.
                Show(Needed(a[1]));
                return;
            case "click":
                Click(a[1]);
                break;
            case "press":
            case "release":
                Hold(a[1], a[0] == "press");
                break;
            case "axis":
                CF2Input.SetAxis(a[1], float.Parse(a[2], Invariant));
                break;
            case "gas":
                // The named object must carry RCC_CarControllerV3; pedal is set on it directly.
                Needed(a[1]).GetComponent<RCC_CarControllerV3>().pedal = float.Parse(a[2], Invariant);
                break;
            case "touch":
                if (!InScene(a)) break;
                GameObject x = Needed(a[1]), y = Needed(a[2]);
                // An existing contact is parted first, so the touch starts a new one; a false
                // result from Touch is only printed.
                if (Engine.Touching(x, y)) Engine.Part(x, y);
                if (!Engine.Touch(x, y)) Console.WriteLine("No contact: " + a[1] + " or " + a[2] + " has its colliders off");
                break;
            case "part":
                if (InScene(a)) Engine.Part(Needed(a[1]), Needed(a[2]));
                break;
            case "particle":
                if (InScene(a)) Engine.Particle(Needed(a[1]), Needed(a[2]));
                break;
            default:
                // Program prints an ArgumentException's message and goes on with the next line.
                throw new ArgumentException("Unknown command: " + a[0]);
        }
        // Each acting command advances one frame, so the game reacts before the next line.
        Step();
    }

    static GameObject Needed(string name)
    {
        GameObject o = Find(name);
        // An ArgumentException lets the command loop report the name and carry on.
        if (o == null) throw new ArgumentException("No object named " + name);
        return o;
    }

    /// <summary>An object that is not active in the scene takes part in no contact: the command is refused.</summary>
    static bool InScene(string[] a)
    {
        // Only the first two names are checked; Needed throws for a missing name, and the first
        // inactive one is reported.
        string off = a.Skip(1).Take(2).FirstOrDefault(n => !Needed(n).activeInHierarchy);
        if (off != null) Console.WriteLine("No contact: " + off + " is not active in the scene");
        return off == null;
    }

    void Step()
    {
        // After the frame, a scene the game requested is rebuilt at once: the main menu again, or
        // the gameplay scene with no test level for LoadingScene.
        Engine.Frame();
        string scene = Engine.requestedScene;
        if (scene == "MainMenu") MainMenu();
        else if (scene == "LoadingScene") Gameplay();
    }

    static bool Clickable(string name)
    {
        GameObject o = Needed(name);
        Button button = o.GetComponent<Button>();
        // Hidden is checked before disabled; an active object without a Button counts as
        // clickable.
        string refusal = !o.activeInHierarchy ? "hidden" : button != null && !button.enabled ? "disabled" : null;
        if (refusal != null) Console.WriteLine("Refused: " + name + " is " + refusal);
        return refusal == null;
    }

    static void Click(string name)
    {
        if (!Clickable(name)) return;
        // Level buttons go to LevelSelection with the number after the eight-letter prefix, so
        // btnLevel12 selects 12.
        if (name.StartsWith("btnLevel"))
        {
            UnityEngine.Object.FindObjectOfType<LevelSelection>().btnSelectLevel(int.Parse(name.Substring(8)));
            return;
        }
        // Any other name is taken as a method: the first active script with a public method of
        // that name runs it with no arguments.
        MonoBehaviour target = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(name) != null);
        if (target == null) throw new ArgumentException("Nothing handles " + name);
        target.GetType().GetMethod(name).Invoke(target, null);
    }

    static void Hold(string name, bool down)
    {
        if (!Clickable(name)) return;
        // Only names in HoldButtons can be held; any other name throws KeyNotFoundException.
        var button = HoldButtons[name];
        var target = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .First(s => button.Item1.IsInstanceOfType(s));
        button.Item1.GetMethod(button.Item2 + (down ? "PointerDown" : "PointerUp")).Invoke(target, null);
    }

    static void Show(GameObject o)
    {
        Transform t = o.transform;
        // Prints activeSelf, not activeInHierarchy, and world position but local angles and scale.
        Console.WriteLine(o.name + ": active=" + o.activeSelf + " position=" + t.position + " angles=" + t.localEulerAngles + " scale=" + t.localScale);
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Only simple fields print: primitives, enums, strings, materials and UnityEngine
            // value types such as Vector3.
            var fields = c.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)
                || f.FieldType == typeof(Material) || f.FieldType.Namespace == "UnityEngine" && f.FieldType.IsValueType);
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", fields.Select(f => f.Name + "=" + f.GetValue(c))));
        }
    }
}
