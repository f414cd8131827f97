// Stand-in for the game engine's rendering, animation and audio (UnityEngine). Nothing is drawn:
// renderers, materials, meshes and sounds hold their values; orthographic cameras map screen
// pixels to the world; animations advance their states and call their clips' events; a text
// mesh logs each change of its text, since that is what a player would read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Texture mainTexture;
        public Material(string name = "material") { this.name = name; }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture;
            foreach (var pair in source.offsets) offsets[pair.Key] = pair.Value;
        }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var v) ? v : new Vector2(0, 0);
    }

    public class Renderer : Component
    {
        Material shared;
        bool instanced;
        public bool enabled = true;
        public bool isVisible { get; internal set; }
        public virtual Bounds bounds => Bounds.Around(transform);

        public Material sharedMaterial { get => shared; set { shared = value; instanced = false; } }

        // Reading the material gives this renderer its own copy, as the engine does.
        public Material material
        {
            get
            {
                if (!instanced && shared != null) { shared = new Material(shared); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones;
        public Mesh sharedMesh;
        public bool updateWhenOffscreen;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position)
        {
            // An index past the end grows the array here; in Unity the index must be below the
            // line's set position count, and the call does not add a point.
            if (index >= positions.Length) Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }
    }

    public struct BoneWeight
    {
        public int boneIndex0;
        public float weight0;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
        public int[] triangles = new int[0];
        public BoneWeight[] boneWeights = new BoneWeight[0];
        public Matrix4x4[] bindposes = new Matrix4x4[0];

        public void Clear()
        {
            vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0];
        }

        public void RecalculateNormals()
        {
            var n = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
                if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
                var face = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
                n[a] += face; n[b] += face; n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Reading mesh returns the shared mesh itself here, or a new empty one named after the
        /// filter when there is none; Unity gives the filter its own copy of a shared mesh on first
        /// read.
        /// </summary>
        public Mesh mesh { get => sharedMesh ??= new Mesh { name = name }; set => sharedMesh = value; }
    }

    public class TextMesh : Component
    {
        string current = string.Empty;
        public string text
        {
            get => current;
            set
            {
                // A null text shows as empty.
                value ??= string.Empty;
                var changed = current != value;
                current = value;
                if (changed) Engine.Log("text", name + ": " + value);
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float depth;
        public bool useOcclusionCulling = true;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        // Screen pixels to the world on the camera's plane, plus z along its view.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float dx = (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect;
            float dy = (p.y / Screen.height - 0.5f) * 2f * orthographicSize;
            return transform.position + transform.right * dx + transform.up * dy + transform.forward * p.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var d = w - transform.position;
            float x = Vector3.Dot(d, transform.right) / (2f * orthographicSize * aspect) + 0.5f;
            float y = Vector3.Dot(d, transform.up) / (2f * orthographicSize) + 0.5f;
            return new Vector3(x * Screen.width, y * Screen.height, Vector3.Dot(d, transform.forward));
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);

        internal bool Sees(Bounds b)
        {
            var c = transform.position;
            float hw = orthographicSize * aspect, hh = orthographicSize;
            return b.max.x >= c.x - hw && b.min.x <= c.x + hw && b.max.y >= c.y - hh && b.min.y <= c.y + hh;
        }
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets the flag, which stays on until Stop; in Unity a system that is not
        /// looping stops playing by itself once its particles are gone.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Does nothing here; in Unity Simulate fast-forwards the system by t seconds.
        /// </summary>
        public void Simulate(float t, bool withChildren) { }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public Vector3 worldVelocity;
        public void Simulate(float t) { }
    }

    public class LensFlare : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float volume = 1f, pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that is not looped; in Unity it turns
        /// false when such a clip reaches its end.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) => events.Add(e);
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float time, speed = 1f;
        public WrapMode wrapMode;
        public bool enabled;
        public float length => clip.length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;
        // Plays the default clip once the object is first seen active in a frame.
        public bool playAutomatically;
        bool autoPlayed;

        public void AddClip(AnimationClip c, string clipName)
        {
            states[clipName] = new AnimationState { clip = c, wrapMode = c.wrapMode };
            if (clip == null) clip = c;
        }

        // A state the scene did not give gets a one-second clip of that name.
        public AnimationState this[string clipName]
        {
            get
            {
                // Unity's indexer gives null for a name it has no state for.
                if (!states.TryGetValue(clipName, out var s)) AddClip(new AnimationClip { name = clipName }, clipName);
                return states[clipName];
            }
        }

        public bool isPlaying => states.Values.Any(s => s.enabled);

        public bool Play() => clip != null && Play(clip.name);

        // Playing a clip that already plays does not rewind it; others stop.
        public bool Play(string clipName)
        {
            // Because the indexer always yields a state, this method always returns true; Unity's
            // Play returns false when the animation has no clip of that name.
            var state = this[clipName];
            foreach (var other in states.Values) if (other != state) { other.enabled = false; other.time = 0; }
            if (!state.enabled)
            {
                state.enabled = true;
                state.time = state.speed < 0 ? state.length : 0f;
                Fire(state, state.time, state.time, true);
            }
            return true;
        }

        public void Stop()
        {
            foreach (var s in states.Values) { s.enabled = false; s.time = 0; }
        }

        internal void Advance(float dt)
        {
            if (!enabled) return;
            if (playAutomatically && !autoPlayed) { autoPlayed = true; Play(); }
            foreach (var state in states.Values.ToList())
            {
                if (!state.enabled) continue;
                float from = state.time, to = from + dt * state.speed, length = state.length;
                var mode = state.wrapMode == WrapMode.Default ? (wrapMode == WrapMode.Default ? clip?.wrapMode ?? WrapMode.Once : wrapMode) : state.wrapMode;
                // PingPong wraps like Loop here, jumping from the end back to the start; in Unity
                // it plays backward after each end.
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                {
                    if (length <= 0) continue;
                    Fire(state, from, Math.Min(to, length));
                    while (to >= length) { to -= length; Fire(state, 0, Math.Min(to, length), true); }
                    while (to < 0) to += length;
                    state.time = to;
                }
                else if (to >= length || to < 0)
                {
                    Fire(state, from, to < 0 ? 0 : length);
                    if (mode == WrapMode.ClampForever) state.time = to < 0 ? 0 : length;
                    else { state.enabled = false; state.time = 0; }
                }
                else
                {
                    Fire(state, from, to);
                    state.time = to;
                }
                if (!gameObject || gameObject.destroyed) return;
            }
        }

        // Calls each event whose time the clip passed between from and to; one at from itself
        // only when the clip starts there.
        void Fire(AnimationState state, float from, float to, bool includeFrom = false)
        {
            float lo = Math.Min(from, to), hi = Math.Max(from, to);
            foreach (var e in state.clip.events.ToList())
                if ((e.time > lo || includeFrom && e.time == lo) && e.time <= hi) gameObject.SendMessage(e.functionName);
        }
    }
}
