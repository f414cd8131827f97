using System;
using UnityEngine;

/// <summary>
/// The scenes, built in code as the engine's scene files would build them: objects, the real
/// components, and their public fields wired with plain placeholder values and art. Each group of
/// scenes lives in a file of its own.
/// </summary>
public static partial class Scenes
{
    public const int ButtonLayer = 28;
    // What hurts a player: walkers, slimes, the sections' enemies and their shots, the UFOs' shots.
    public const int EnemyLayer = 25;

    public static void Register()
    {
        Engine.RegisterScene(0, Intro);
        Engine.RegisterScene(1, MainMenu);
        Engine.RegisterScene(4, LoadingScreen);
        Engine.RegisterScene(5, LoadingScreen);
        Engine.RegisterScene("Loading", LoadingScreen);
        RegisterStore();
        RegisterFriends();
        RegisterGame();
        RegisterCoinSections();
        Engine.RegisterScene("LevelClear", LevelClear);
        Engine.RegisterScene("orbitSectionTester", OrbitSectionTester);
    }

    static partial void RegisterStore();
    static partial void RegisterFriends();
    static partial void RegisterGame();
    static partial void RegisterCoinSections();

    // The depth of the game's world: the scripts pin ships and cast rays at it.
    public const float WorldZ = 3.1586f;

    // Builds a scene of the game's world, then moves its new world objects (not the GUI, which
    // sits around x = Gui) to the world's depth.
    public static System.Action InWorld(System.Action build) => () =>
    {
        var before = new System.Collections.Generic.HashSet<GameObject>(Engine.LiveObjects());
        build();
        foreach (var g in Engine.LiveObjects())
            if (!before.Contains(g) && g.transform.parent == null && g.transform.position.x < Gui / 2 && g.GetComponent<Camera>() == null)
                g.transform.position += new Vector3(0, 0, WorldZ);
    };

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, float sx = 1, float sy = 1, float sz = 1)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        g.transform.localScale = new Vector3(sx, sy, sz);
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));

    public static GameObject Inactive(GameObject g)
    {
        g.active = false;
        return g;
    }

    public static Material Mat(string name) => new Material(name) { mainTexture = new Texture2D { name = name } };

    public static MeshRenderer Art(GameObject g, string material = null, bool enabled = true)
    {
        var r = Add<MeshRenderer>(g);
        r.sharedMaterial = Mat(material ?? g.name);
        r.enabled = enabled;
        return r;
    }

    public static TextMesh Text(string name, Transform parent, float x, float y, string text = "", float z = 0)
    {
        var g = Obj(name, parent, x, y, z, 1, 0.3f, 0.1f);
        Art(g);
        var t = Add<TextMesh>(g);
        Engine.Quietly(() => t.text = text);
        return t;
    }

    public static AnimationClip Clip(string name, float length, params (float time, string function)[] events)
    {
        var clip = new AnimationClip { name = name, length = length };
        foreach (var (time, function) in events) clip.AddEvent(new AnimationEvent { time = time, functionName = function });
        return clip;
    }

    public static Animation Anim(GameObject g, params AnimationClip[] clips)
    {
        var a = Add<Animation>(g);
        foreach (var c in clips) a.AddClip(c, c.name);
        return a;
    }

    // A tappable button on the buttons' layer, with the press clip the menus play on it.
    public static GameObject Button(string name, Transform parent, float x, float y, float w = 1.2f, float h = 0.5f, float z = 0)
    {
        var g = Obj(name, parent, x, y, z, w, h, 0.2f);
        g.layer = ButtonLayer;
        Add<BoxCollider>(g);
        Art(g);
        Anim(g, Clip(name + "Press", 0.3f));
        return g;
    }

    public static Camera Cam(string name, float x, float y, float size, bool main = false, float depth = 0, float z = -10)
    {
        var g = Obj(name, null, x, y, z);
        var c = Add<Camera>(g);
        c.orthographicSize = size;
        c.depth = depth;
        if (main) g.tag = "MainCamera";
        return c;
    }

    public static AudioSource Audio(GameObject g) => Add<AudioSource>(g);

    public static Transform[] Children(Transform t)
    {
        var list = new Transform[t.childCount];
        for (int i = 0; i < list.Length; i++) list[i] = t.GetChild(i);
        return list;
    }

    // The shadow slots the scripts ask for shadows from, with their sun.
    public static ShadowGod Shadows(int slots, Transform sun)
    {
        var holder = Obj("ShadowGod");
        var casters = new ShadowCaster[slots];
        for (int i = 0; i < slots; i++)
        {
            var s = Obj("Shadow" + i, holder.transform, 0, 0, 3.2f);
            Add<MeshFilter>(s);
            casters[i] = Add<ShadowCaster>(s);
            casters[i].myTransform = s.transform;
            casters[i].myMaterial = Mat("shadow");
        }
        var god = Add<ShadowGod>(holder);
        god.sun = sun;
        god.shadowSlots = casters;
        return god;
    }
}
