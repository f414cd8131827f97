/*
 * Sets up the engine from command-line options, then runs one player command per line of standard
 * input until the input ends. The constructor reads the options, resets the engine, opens the
 * prefs store and registers the scenes, and Start then loads scene 0. Execute splits each line
 * into words and dispatches on the first word. Mouse and key commands set Input state and step
 * frames, so scene code sees a press and its release on separate frames. Format, index and
 * argument errors print the usage list and the loop goes on, and prefs are flushed once input
 * ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: registers the scene builders, builds scene 0 and runs frames and the
/// player's commands, one a line.
/// </summary>
public class Host
{
    /// <summary>
    /// Printed after "? " and the bad line whenever a command fails to parse.
    /// </summary>
    public static readonly string[] Usage =
    {
        "frames N", "click NAME | click X Y", "press NAME | press X Y", "release NAME | release X Y",
        "key NAME [FRAMES]", "move NAME X Y", "load SCENE", "prefs [KEY]", "set KEY VALUE", "show",
    };

    // Options: --prefs FILE, --account FILE, --seed N, --offline.
    public Host(string[] args)
    {
        string prefs = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // args[++i] takes the next argument as the value. A flag given last with nothing
                // after it throws IndexOutOfRangeException from the constructor, before Main's
                // loop and its catch.
                case "--prefs": prefs = args[++i]; break;
                case "--account": FacebookManager.AccountFile = args[++i]; break;
                // Seeding UnityEngine.Random makes runs with the same seed and commands repeat
                // their random choices.
                case "--seed": UnityEngine.Random.InitState(int.Parse(args[++i], CultureInfo.InvariantCulture)); break;
                case "--offline": break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        }
        Engine.Reset();
        // Reachability is set only after Engine.Reset has run.
        if (args.Contains("--offline")) iPhoneSettings.internetReachability = iPhoneNetworkReachability.NotReachable;
        PlayerPrefs.Open(prefs);
        Scenes.Register();
    }

    public void Start() => Engine.LoadScene(0);

    public static void Main(string[] args)
    {
        var host = new Host(args);
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only these three exception types are caught. A bad number gives FormatException, a
            // missing word gives IndexOutOfRangeException, and an unknown command or key gives
            // ArgumentException. Any other exception ends the program.
            try { host.Execute(line); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("? " + line + " — commands: " + string.Join(" · ", Usage));
            }
        }
        // Set also flushes after each change, so this flush covers whatever else was written
        // during the run.
        PlayerPrefs.Flush();
    }

    public void Execute(string line)
    {
        // Runs of spaces collapse, so "frames   5" gives ["frames", "5"].
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing, so command scripts can hold comments.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "frames": Engine.Frames(Int(words[1])); break;
            // A click releases where it pressed, even if the pressed object hid itself.
            case "click": Press(words); Engine.Frame(); Release(Input.mousePosition); Engine.Frame(); break;
            // The button stays held until a later release command.
            case "press": Press(words); Engine.Frame(); break;
            case "release": Release(Point(words)); Engine.Frame(); break;
            case "key": Key(words); break;
            // Keeps the object's z and sets only x and y, read as invariant-culture floats.
            case "move": Find(words[1]).transform.position = new Vector3(Float(words[2]), Float(words[3]), Find(words[1]).transform.position.z); break;
            // "load 3" loads index 3, and "load Section 5" loads the scene named "Section 5". The
            // cast to object gives both branches one type.
            case "load": Engine.LoadScene(int.TryParse(words[1], out var index) ? index : (object)string.Join(" ", words.Skip(1))); break;
            case "prefs": Prefs(words); break;
            case "set": Set(words); break;
            case "show": Show(); break;
            default: throw new ArgumentException(words[0]);
        }
    }

    static int Int(string s) => int.Parse(s, CultureInfo.InvariantCulture);
    static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// The first active object with exactly this name wins. Inactive objects are never matched.
    /// </summary>
    static GameObject Find(string name) =>
        Engine.LiveObjects().FirstOrDefault(g => g.active && g.name == name) ?? throw new ArgumentException("no active object " + name);

    // The screen pixel where a camera that can reach it sees the named object.
    public static Vector3 ScreenPoint(string name)
    {
        var target = Find(name);
        // Enabled cameras are tried from highest depth down, so a GUI camera at depth 1 is tried
        // before the main camera at depth 0.
        foreach (var cam in Engine.Components<Camera>().Where(c => c.enabled).OrderByDescending(c => c.depth))
        {
            var p = cam.WorldToScreenPoint(target.transform.position);
            // A camera is accepted only if the ray through that pixel first hits the target's own
            // transform within 100 units. Objects that are covered, or that have no collider, fall
            // through to the next camera.
            if (Physics.Raycast(cam.ScreenPointToRay(p), out var hit, 100f) && hit.transform == target.transform) return p;
        }
        // Falls back to the main camera, or else the first camera. First throws if there are none.
        return (Camera.main ?? Engine.Components<Camera>().First()).WorldToScreenPoint(target.transform.position);
    }

    /// <summary>
    /// "click 120 80" gives (120, 80, 0). If the first word after the command is not a number, all
    /// the remaining words form a name, so "click Back" finds the object named "Back". "click 3 x"
    /// throws FormatException at Float.
    /// </summary>
    static Vector3 Point(string[] words) =>
        words.Length >= 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
            ? new Vector3(x, Float(words[2]), 0)
            : ScreenPoint(string.Join(" ", words.Skip(1)));

    static void Press(string[] words)
    {
        // The position is set before the button, so the press lands at the point.
        Input.mousePosition = Point(words);
        Input.SetMouseButton(0, true);
    }

    // A release away from the press drags there over ten held frames first.
    static void Release(Vector3 to)
    {
        // Where the last press or move left the mouse.
        var from = Input.mousePosition;
        // Drags only while the button is held and the move exceeds half a pixel. From (100,100) to
        // (200,100) the mouse steps to 110, 120, ... 200, one frame each.
        if (Input.GetMouseButton(0) && (to - from).magnitude > 0.5f)
        {
            for (int i = 1; i <= 10; i++)
            {
                Input.mousePosition = from + (to - from) * (i / 10f);
                Engine.Frame();
            }
        }
        Input.mousePosition = to;
        Input.SetMouseButton(0, false);
    }

    static void Key(string[] words)
    {
        // Key names are case-insensitive. An unknown name throws ArgumentException and prints the
        // usage.
        var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
        // "key Space 5" holds Space for five frames and releases it before the next command.
        int frames = words.Length > 2 ? Int(words[2]) : 1;
        Input.SetKey(key, true);
        Engine.Frames(frames);
        Input.SetKey(key, false);
    }

    static void Prefs(string[] words)
    {
        var keys = words.Length > 1 ? new[] { words[1] } : PlayerPrefs.Keys().ToArray();
        foreach (var key in keys)
            Console.WriteLine(key + " = " + (PlayerPrefs.HasKey(key) ? PlayerPrefs.Describe(key) : "(none)"));
    }

    static void Set(string[] words)
    {
        // Every word after the key is joined, so "set title Big Ship" stores "Big Ship". "set
        // coins 40" is stored with SetInt, and "set speed 1.5" is stored as a string.
        var value = string.Join(" ", words.Skip(2));
        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) PlayerPrefs.SetInt(words[1], i);
        else PlayerPrefs.SetString(words[1], value);
        PlayerPrefs.Flush();
    }

    // The active objects, with the texts a player can read on them.
    static void Show()
    {
        foreach (var g in Engine.LiveObjects().Where(g => g.active))
        {
            var text = g.GetComponent<TextMesh>();
            var r = g.renderer;
            // Text is listed only when a TextMesh is present and non-empty and the object has no
            // renderer or an enabled one. Otherwise only the name is printed.
            var shown = text != null && (r == null || r.enabled) && text.text.Length > 0 ? ": " + text.text : "";
            Console.WriteLine(g.name + shown);
        }
    }
}
