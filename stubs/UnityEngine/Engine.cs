// Stand-in for Unity's engine services: Time, Application (levels), AsyncOperation, PlayerPrefs (a file under the working folder), Resources (blank placeholder assets), Debug (console), Input and Screen (state a host sets), SystemInfo, Physics (no physics scene), Gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Counts from when this field is initialized, no later than the first use of Time; Unity's
        /// realtimeSinceStartup counts from the application's start.
        /// </summary>
        static readonly System.Diagnostics.Stopwatch s_Clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)s_Clock.Elapsed.TotalSeconds;
        internal static void Advance(float dt) { frameCount++; deltaTime = dt * timeScale; time += deltaTime; }
        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        public bool isDone => m_Done;
        public float progress => m_Progress;
    }


    public static class Application
    {
        internal static string s_LevelName = "";
        public static string loadedLevelName => s_LevelName;
        public static int loadedLevel => Player.Levels.IndexOf(s_LevelName);
        public static bool isLoadingLevel => Player.s_PendingLevel != null;
        public static bool isPlaying => true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath => Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Data");

        static string NameOf(int index)
        {
            if (index >= 0 && index < Player.Levels.Count) return Player.Levels[index];
            Debug.LogError("Application.LoadLevel: level " + index + " is not in Player.Levels (the build's level list).");
            return null;
        }
        // The load takes effect at the end of the current frame, as in Unity.
        public static void LoadLevel(string name) { if (name != null) { Player.s_PendingLevel = name; Player.s_PendingOp = null; } }
        public static void LoadLevel(int index) => LoadLevel(NameOf(index));
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { m_Progress = 0.9f };
            if (name != null) { LoadLevel(name); Player.s_PendingOp = op; }
            return op;
        }
        public static AsyncOperation LoadLevelAsync(int index) => LoadLevelAsync(NameOf(index));
        /// <summary>
        /// Only logs here; Unity closes the player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the preferences are kept in (tests may point it elsewhere before the first use).</summary>
        public static string FilePath = Path.Combine(Directory.GetCurrentDirectory(), "persistent", "PlayerPrefs.txt");
        static Dictionary<string, object> s_Values;
        static string s_LoadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null && s_LoadedFrom == FilePath) return s_Values;
                s_Values = new Dictionary<string, object>(); s_LoadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unescape(p[1]), v = Unescape(p[2]);
                        s_Values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                                    : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return s_Values;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Every change rewrites the whole file; Unity keeps changes in memory until Save or a
        /// normal quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T def) => Values.TryGetValue(key, out var v) && v is T t ? t : def;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
                Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> s_Assets = new Dictionary<(string, Type), Object>();

        /// <summary>
        /// Without a type this loads a GameObject, as does typeof(Object) below; Unity's
        /// Resources.Load(path) returns the first asset of any type.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        // A blank placeholder asset named after the last part of the path; a GameObject one is filled by Player.OnPrefab.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance == null || systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
            if (s_Assets.TryGetValue((path, type), out var a) && a) return a;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object asset;
            if (type == typeof(GameObject))
            {
                var go = new GameObject(name, false);
                s_Assets[(path, type)] = go;
                Player.OnPrefab?.Invoke(path, go);
                return go;
            }
            // Unity gives null for a path holding no asset; here only abstract, non-Object and
            // Component types give null.
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
            asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return s_Assets[(path, type)] = asset;
        }
        // Editor-only in Unity: a player gets null.
        public static Object LoadAssetAtPath(string assetPath, Type type) => null;
        /// <summary>
        /// Unloads nothing; Unity frees the assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { m_Done = true, m_Progress = 1 };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Input state that the host (or a test) sets; "down"/"up" last for the next frame only.
    public static class Input
    {
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static readonly HashSet<string> s_Held = new HashSet<string>(), s_Down = new HashSet<string>(), s_Up = new HashSet<string>();
        static int s_Frame = -1;
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;

        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;
        public static void SetKey(KeyCode key, bool pressed) => SetKey(Name(key), pressed);
        public static void SetKey(string name, bool pressed)
        {
            Expire(); s_Frame = Time.frameCount + 1;
            if (pressed && s_Held.Add(name)) s_Down.Add(name);
            if (!pressed && s_Held.Remove(name)) s_Up.Add(name);
        }
        static void Expire() { if (Time.frameCount > s_Frame) { s_Down.Clear(); s_Up.Clear(); } }
        /// <summary>
        /// Only Space gets Unity's key name; other codes give their lower-case enum name, so Alpha1
        /// becomes "alpha1" and UpArrow "uparrow" where Unity uses "1" and "up".
        /// </summary>
        static string Name(KeyCode k) => k == KeyCode.Space ? "space" : k.ToString().ToLowerInvariant();

        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out var v) ? v : 0;
        /// <summary>
        /// Same value as GetAxis; in Unity, GetAxis smooths keyboard axes and GetAxisRaw does not,
        /// but here neither does.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string name) => s_Held.Contains(name);
        public static bool GetButtonDown(string name) { Expire(); return s_Down.Contains(name); }
        public static bool GetButtonUp(string name) { Expire(); return s_Up.Contains(name); }
        public static bool GetKey(string name) => GetButton(name);
        public static bool GetKey(KeyCode key) => GetButton(Name(key));
        public static bool GetKeyDown(string name) => GetButtonDown(name);
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(Name(key));
        public static bool GetKeyUp(string name) => GetButtonUp(name);
        public static bool GetKeyUp(KeyCode key) => GetButtonUp(Name(key));
        public static void ResetInputAxes() { s_Axes.Clear(); s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Screen
    {
        public static int width = 960, height = 640;
    }

    public static class SystemInfo
    {
        static string s_Id;
        /// <summary>A fixed id of this machine's stand-in (settable).</summary>
        public static string deviceUniqueIdentifier
        {
            get => s_Id ??= Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes("unity-stand-in:" + Environment.MachineName))).ToLowerInvariant();
            set => s_Id = value;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    // No physics scene: rays hit nothing; lines and OverlapSphere answer from the colliders' bounds.
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { hit = default; return false; }
        public static bool Linecast(Vector3 start, Vector3 end) => Linecast(start, end, out _);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) => Linecast(start, end, out _, layerMask);
        /// <summary>
        /// -1 tests every layer, Ignore Raycast included; Unity's default Linecast mask leaves that
        /// layer out.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) => Linecast(start, end, out hit, -1);
        // A line hits the first collider whose bounds it enters; one holding its start is not hit, as in Unity.
        static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // Tests each collider's axis-aligned bounds, as OverlapSphere does; Unity tests
                // the real shape, so a line past a sphere's box corner hits only here.
                Bounds b = c.bounds; Vector3 mn = b.min, mx = b.max;
                float t0 = 0, t1 = 1;
                for (int i = 0; i < 3 && t0 <= t1; i++)
                {
                    float s = start[i], d = end[i] - s;
                    if (Math.Abs(d) < 1e-6f) { if (s < mn[i] || s > mx[i]) t1 = -1; continue; }
                    float a = (mn[i] - s) / d, z = (mx[i] - s) / d;
                    t0 = Math.Max(t0, Math.Min(a, z)); t1 = Math.Min(t1, Math.Max(a, z));
                }
                if (t0 > t1 || t0 == 0) continue;
                // normal stays zero here; Unity reports the surface normal at the hit.
                if (t0 < best) { best = t0; Vector3 p = start + (end - start) * t0; hit = new RaycastHit { collider = c, point = p, distance = Vector3.Distance(start, p) }; }
            }
            return hit.collider != null;
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, -1);
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
        public static void IgnoreCollision(Collider a, Collider b) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }
    }

    // Nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
