/*
 * Drives the game's scenes from a console. Main starts the engine host, loads MainMenu and then
 * reads one command per line and hands it to Run, which turns the words into engine actions:
 * invoking a component method, sending trigger or collision messages, setting an input axis,
 * pressing and releasing the mouse, or writing fields by reflection. Most commands end with
 * EngineHost.Frame, so the scripts react before the next line is read. Find, Component and
 * Collider turn the typed words into objects and throw ArgumentException when nothing matches, and
 * Main prints any exception from a command and keeps reading. Show and ShowObject print state
 * back, and Inside keeps a timed pass going across physics steps.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads MainMenu and runs the player loop, driven by typed
/// commands, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Start must come first, because every command assumes the scenes are registered and
        // MainMenu is loaded.
        Start();
        string line;
        // The loop ends after a quit command or at the end of input, when ReadLine returns null.
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
    }

    public static void Start()
    {
        // The scripts' internet checks go through this proxy: a local one (TRUCKS_PROXY), never
        // the address that the scripts name.
        WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("TRUCKS_PROXY") ?? "http://127.0.0.1:3128");
        // A clean engine, with the phone's screen that the tests get.
        EngineHost.Reset();
        // Register comes before Load because the name MainMenu is only added to the host in
        // Scenes.Register.
        Scenes.Register();
        EngineHost.Load("MainMenu");
        EngineHost.Frame();
    }

    /// <summary>An object by name or path, active ones first; the host also reaches inactive ones.</summary>
    public static GameObject Find(string path)
    {
        GameObject found = GameObject.Find(path);
        if (found != null) return found;
        // If the engine's own lookup finds nothing, the name is matched against every object the
        // host keeps, including inactive ones. Slashes at either end are trimmed. The last part
        // must equal the object's name, and for a path with two or more parts the second-last part
        // must equal its parent's name; grandparents are not checked. For example,
        // "Canvas/WaitingFor" matches an object named WaitingFor whose parent is Canvas, and the
        // first match wins.
        string[] parts = path.Trim('/').Split('/');
        return EngineHost.sceneObjects.FirstOrDefault(g => g.name == parts[parts.Length - 1]
            && (parts.Length == 1 || (g.transform.parent != null && g.transform.parent.name == parts[parts.Length - 2])))
            ?? throw new ArgumentException("no object " + path);
    }

    static Component Component(GameObject go, string type)
    {
        // Matches the short class name without its namespace, and the first component with that
        // name is returned.
        return go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type)
            ?? throw new ArgumentException(go.name + " has no " + type);
    }

    static Collider Collider(GameObject go) { return go.GetComponent<Collider>() ?? throw new ArgumentException(go.name + " has no collider"); }

    public static void Run(string line)
    {
        // Words are split on spaces, so object names and values can't contain spaces; a blank line
        // does nothing.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "click":
                {
                    // "Type.method": the first part names the type and the second the method; any
                    // further parts are ignored.
                    string[] tm = w[1].Split('.');
                    Type type = Type.GetType(tm[0] + ", Assembly-CSharp") ?? throw new ArgumentException("no type " + tm[0]);
                    // With an object named, its component, active or not, as a button's onClick target.
                    Component target = w.Length > 2 ? Component(Find(w[2]), tm[0])
                        : EngineHost.sceneObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type))
                        .FirstOrDefault(c => c != null) ?? throw new ArgumentException("no active " + tm[0]);
                    // Without an object, the target is the first active object in the host's list
                    // that has this component. GetMethod finds only public methods, and Invoke
                    // passes no arguments, so the method must take no parameters.
                    target.GetType().GetMethod(tm[1]).Invoke(target, null);
                    EngineHost.Frame();
                    break;
                }
            case "tap":
                Find(w[1]).SendMessage("OnMouseDown");
                EngineHost.Frame();
                break;
            case "pass":
                {
                    // The last word counts as a hold time only if it parses as a number and there
                    // are at least three words. "pass FinishLine 2" holds HumanCar for 2 s, "pass
                    // FinishLine Truck1" passes Truck1 without holding, and "pass FinishLine
                    // Truck1 2" holds Truck1; a car whose name parses as a number is read as
                    // seconds.
                    bool held = float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && w.Length > 2;
                    GameObject zone = Find(w[1]), car = Find(w.Length > (held ? 3 : 2) ? w[2] : "HumanCar");
                    if (!zone.activeInHierarchy || !car.activeInHierarchy) { Console.WriteLine(w[1] + " is not active: nothing is touched"); break; }
                    // The messages go in the order a real pass gives them: Enter, one Stay, more
                    // Stays while held, then Exit.
                    Touch(car, zone, "OnTriggerEnter");
                    Touch(car, zone, "OnTriggerStay");
                    if (held)
                    {
                        // The car stays in the zone: OnTriggerStay at every physics step for that long.
                        Inside inside = car.AddComponent<Inside>();
                        inside.zone = zone;
                        EngineHost.Run(seconds);
                        // Destroy takes effect only at the end of the frame, so disabling the
                        // component first stops any further Stay from its FixedUpdate arriving
                        // after the Exit below.
                        inside.enabled = false;
                        UnityEngine.Object.Destroy(inside);
                    }
                    Touch(car, zone, "OnTriggerExit");
                    EngineHost.Frame();
                    break;
                }
            case "hit":
                {
                    GameObject other = Find(w[1]), car = Find(w.Length > 3 ? w[3] : "HumanCar");
                    // The speed is given along z; the car gets it as its relative velocity and the
                    // other object gets the negated value, so each side sees the other moving
                    // toward it.
                    Vector3 speed = new Vector3(0, 0, float.Parse(w[2], CultureInfo.InvariantCulture));
                    // Enter and Exit both arrive in the same frame, so the contact lasts no
                    // physics time.
                    foreach (string message in new[] { "OnCollisionEnter", "OnCollisionExit" })
                    {
                        car.SendMessage(message, new Collision { collider = Collider(other), relativeVelocity = speed });
                        other.SendMessage(message, new Collision { collider = Collider(car), relativeVelocity = -speed });
                    }
                    EngineHost.Frame();
                    break;
                }
            case "axis":
                // No frame is stepped here; the value takes effect in the frames that later
                // commands run.
                EngineHost.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
                break;
            case "swipe":
                // Press and release fall in separate frames because SwipeManager records the press
                // position in one Update and measures the drag on release. The release is 400 px
                // sideways, well past its 100 px minimum and with no vertical part; any word other
                // than left counts as right.
                EngineHost.MouseDown(new Vector3(960, 540, 0));
                EngineHost.Frame();
                EngineHost.MouseUp(new Vector3(w[1] == "left" ? 560 : 1360, 540, 0));
                EngineHost.Frame();
                EngineHost.Frame();
                break;
            case "set":
                {
                    // The first part names a component and each middle part is a field to walk
                    // into. For example, "set HumanCar CarController.engine.cardead true" reaches
                    // the Engine object and sets its cardead field to true.
                    string[] path = w[2].Split('.');
                    object owner = Component(Find(w[1]), path[0]);
                    for (int i = 1; i < path.Length - 1; i++) owner = Member(owner, path[i]).GetValue(owner);
                    FieldInfo f = Member(owner, path[path.Length - 1]);
                    f.SetValue(owner, Parse(f.FieldType, w[3]));
                    break;
                }
            case "wait":
                EngineHost.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                if (w.Length > 1) ShowObject(Find(w[1]));
                else Show();
                break;
            case "quit":
                EngineHost.quitRequested = true;
                break;
            default:
                Console.WriteLine("Commands: click Type.method [Object], tap Object, pass Zone [Car] [seconds], hit Object speed [Car], axis Name value, swipe left|right, set Object Type.member value, wait seconds, show [Object], quit");
                break;
        }
    }

    /// <summary>A trigger message to both the car and the zone, as the physics engine sends it.</summary>
    public static void Touch(GameObject car, GameObject zone, string message)
    {
        // Both sides get the other's collider, as the physics engine sends trigger messages to
        // each; if either object has no collider, this throws before anything is sent.
        car.SendMessage(message, Collider(zone));
        zone.SendMessage(message, Collider(car));
    }

    static FieldInfo Member(object owner, string name)
    {
        // GetField with no flags finds only public fields, static or instance.
        return owner.GetType().GetField(name) ?? throw new ArgumentException(owner.GetType().Name + " has no " + name);
    }

    static object Parse(Type t, string value)
    {
        if (t == typeof(Vector3))
        {
            // For example, "1,2,3" gives (1, 2, 3). The value must have no spaces, and fewer than
            // three parts throws.
            float[] v = value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        // The invariant culture makes "0.5" parse the same on any machine locale.
        return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
    }

    static string Path(GameObject go)
    {
        // Builds the path from the root down, for example Canvas/WaitingFor, the same form that
        // Find accepts.
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    static void Show()
    {
        Console.WriteLine("Scene: " + EngineHost.loadedScene);
        foreach (GameObject go in EngineHost.sceneObjects.Where(g => g.activeInHierarchy))
        {
            Text text = go.GetComponent<Text>();
            // Lists only active objects whose Text is enabled and not empty, which is what a
            // player could see.
            if (text != null && text.enabled && text.text.Length > 0) Console.WriteLine("  " + Path(go) + ": " + text.text);
        }
    }

    static void ShowObject(GameObject go)
    {
        // Inactive objects are printed too and marked as such, since Find can reach them.
        Console.WriteLine(Path(go) + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position
            + " rotation " + go.transform.rotation.eulerAngles);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            // Transform is skipped because position and rotation are already printed. DeclaredOnly
            // limits the output to the public fields of the component's own class, not inherited
            // ones.
            var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .Select(f => f.Name + "=" + Value(f.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    static string Value(object v)
    {
        // A destroyed or missing engine object compares equal to null through the engine's ==
        // overload, so it prints as none rather than its name.
        if (v is UnityEngine.Object) return ((UnityEngine.Object)v) == null ? "none" : ((UnityEngine.Object)v).name;
        if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
        return v == null ? "none" : v.ToString();
    }
}

/// <summary>The host's part of a held `pass`: keeps its car in the zone, OnTriggerStay to both at every physics step.</summary>
public class Inside : MonoBehaviour
{
    /// <summary>
    /// Set by pass before the host runs the held seconds.
    /// </summary>
    public GameObject zone;

    void FixedUpdate() { Program.Touch(gameObject, zone, "OnTriggerStay"); }
}
