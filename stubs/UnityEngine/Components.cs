// Stand-in for Unity's built-in components and assets (Camera, Animation, Renderer, Material, Texture, Mesh, AudioSource, CharacterController, NavMeshAgent, colliders, particles, GUIText/GUITexture, TextAsset): plain objects that keep their state and draw nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // ---- assets ----
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity's Shader.Find returns null when no shader has
        /// that name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public class Texture : Object { public int width { get; set; } public int height { get; set; } }
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;
        public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; else m_Props[propertyName + "_ST"] = offset; }
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public void SetColor(string propertyName, Color value) => m_Props[propertyName] = value;
        public Color GetColor(string propertyName) => m_Props.TryGetValue(propertyName, out var v) && v is Color c ? c : propertyName == "_Color" ? color : default;
        public void SetFloat(string propertyName, float value) => m_Props[propertyName] = value;
        public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; else m_Props[propertyName] = texture; }
        // A blank placeholder shader has only the main colour and texture, plus what was set on it.
        public bool HasProperty(string propertyName) => propertyName == "_Color" || propertyName == "_MainTex" || m_Props.ContainsKey(propertyName);
        public float GetFloat(string propertyName) => m_Props.TryGetValue(propertyName, out var v) && v is float f ? f : 0;
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Copies only shader, colour, main texture and name, so values set through SetColor,
        /// SetFloat or SetTexture and the texture scale and offset are lost; Unity copies every
        /// property.
        /// </summary>
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
        internal Material() { }
    }
    public class Mesh : Object { }
    public class AudioClip : Object { public float length { get; set; } }
    public class TextAsset : Object
    {
        public string text { get; set; } = "";
        /// <summary>
        /// Gives the UTF-8 encoding of text here; Unity returns the asset file's raw bytes.
        /// </summary>
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }

    // ---- renderers ----
    public class Renderer : Component
    {
        public bool enabled = true, useLightProbes;
        Material m_Material;
        public Material sharedMaterial { get => m_Material; set => m_Material = value; }
        // Unity gives each renderer its own copy of the shared material on first access.
        public Material material { get => m_Material ??= new Material(); set => m_Material = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshFilter : Component { public Mesh mesh; }

    // ---- camera ----
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5, depth;
        public bool orthographic;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public float aspect => (float)Screen.width / Screen.height;

        // Perspective projection about the camera's own axes, screen origin at the bottom left.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = transform.InverseTransformPoint(p);
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Math.Abs(v.z);
            if (h == 0) h = 1e-6f;
            return new Vector3((v.x / (h * aspect) + 1) * 0.5f * Screen.width, (v.y / h + 1) * 0.5f * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * s.z;
            return transform.TransformPoint(new Vector3((s.x / Screen.width * 2 - 1) * h * aspect, (s.y / Screen.height * 2 - 1) * h, s.z));
        }
    }

    // ---- animation ----
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode;
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference r) => !(r is null);
    }

    public class AnimationState : TrackedReference
    {
        public string name;
        public AnimationClip clip;
        public float time, speed = 1, weight;
        public int layer;
        public bool enabled;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length => clip != null ? clip.length : 1f;
        internal readonly List<Transform> m_Mixing = new List<Transform>();
        public void AddMixingTransform(Transform mix) => m_Mixing.Add(mix);
    }

    // Holds its states and plays them in game time; a non-looping state stops at the end of its clip.
    public class Animation : Behaviour, ITick
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        readonly List<AnimationState> m_States = new List<AnimationState>();
        readonly List<string> m_Queue = new List<string>();

        // A model's clips (copied with its prefab): once any is added, other names have no state, as in Unity; till then every name has one.
        List<AnimationClip> m_Clips = new List<AnimationClip>();
        public AnimationState this[string name] => State(name, true);
        public void AddClip(AnimationClip clip, string newName) { clip.name = newName; m_Clips.Add(clip); }
        AnimationState State(string name, bool create)
        {
            var s = m_States.FirstOrDefault(x => x.name == name);
            if (s != null || !create) return s;
            var listed = m_Clips.FirstOrDefault(c => c.name == name);
            if (listed == null && m_Clips.Count > 0) return null;
            s = new AnimationState { name = name, clip = listed ?? (clip != null && clip.name == name ? clip : new AnimationClip { name = name }) };
            m_States.Add(s);
            return s;
        }

        public bool IsPlaying(string name) => State(name, false)?.enabled == true;
        public bool Play() => clip != null ? Play(clip.name) : false;
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = State(animation, true);
            if (s == null) return false;
            foreach (var o in m_States) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.weight = 0; }
            s.enabled = true; s.weight = 1; s.time = 0;
            return true;
        }
        /// <summary>
        /// Both overloads switch at once here; Unity fades the weights over fadeLength, 0.3 seconds
        /// when it is omitted.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        /// <summary>
        /// The weight is set at once and fadeLength is ignored here; Unity moves the weight toward
        /// targetWeight over fadeLength.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength) { var s = State(animation, true); if (s != null) { s.enabled = true; s.weight = targetWeight; } }
        // CompleteOthers: starts once the playing states have ended.
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            if (queue == QueueMode.PlayNow || !m_States.Any(s => s.enabled)) Play(animation); else m_Queue.Add(animation);
            // Returns the named state itself; Unity's PlayQueued returns a separate copy of the
            // state.
            return State(animation, true);
        }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) => PlayQueued(animation, QueueMode.CompleteOthers);
        public void Stop() { m_Queue.Clear(); foreach (var s in m_States) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { var s = State(name, false); if (s != null) { s.enabled = false; s.time = 0; } }

        void ITick.Tick()
        {
            if (!enabled) return;
            foreach (var s in m_States.Where(s => s.enabled))
            {
                s.time += Time.deltaTime * s.speed;
                var mode = s.wrapMode == WrapMode.Default ? (s.clip.wrapMode == WrapMode.Default ? wrapMode : s.clip.wrapMode) : s.wrapMode;
                if ((mode == WrapMode.Default || mode == WrapMode.Once) && s.time >= s.length) { s.enabled = false; s.time = 0; }
            }
            if (m_Queue.Count > 0 && !m_States.Any(s => s.enabled)) { Play(m_Queue[0]); m_Queue.RemoveAt(0); }
        }
    }

    // ---- audio ----
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop here; Unity clears it when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    // ---- physics-free movement ----
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    // Colliders keep their shape, so that bounds and Physics.OverlapSphere can answer from it.
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalExtents => Vector3.zero;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale; var e = LocalExtents;
                return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(e.x * s.x), Math.Abs(e.y * s.y), Math.Abs(e.z * s.z)) * 2);
            }
        }
        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Bounds b = bounds; Vector3 mn = b.min, mx = b.max;
            return new Vector3(Mathf.Clamp(position.x, mn.x, mx.x), Mathf.Clamp(position.y, mn.y, mx.y), Mathf.Clamp(position.z, mn.z, mx.z));
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalExtents => size * 0.5f;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalExtents => Vector3.one * radius;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f, height = 2;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalExtents => new Vector3(radius, Math.Max(radius, height / 2), radius);
    }

    // No ground to stand on: Move moves the object as asked and reports it is grounded after a downward move.
    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2, slopeLimit = 45, stepOffset = 0.3f;
        public Vector3 center;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalExtents => new Vector3(radius, Math.Max(radius, height / 2), radius);
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        public CollisionFlags Move(Vector3 motion)
        {
            // No terrain is loaded: the ground is the plane y = 0, where a fall stops.
            if (motion.y < 0 && transform.position.y + motion.y < 0) motion.y = Math.Min(0, -transform.position.y);
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            // Any move that does not rise counts as grounded here, even in mid-air above y = 0;
            // Unity's isGrounded is true only after the capsule touched something below.
            isGrounded = motion.y <= 0;
            return collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        // No physics steps: the push only changes the velocity it keeps.
        public void AddExplosionForce(float force, Vector3 position, float radius) => AddExplosionForce(force, position, radius, 0);
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
        {
            Vector3 d = transform.position - position; float dist = d.magnitude;
            if (radius > 0 && dist > radius) return;
            float falloff = radius > 0 ? 1 - dist / radius : 1;
            // upwardsModifier is ignored here; Unity treats the centre as lying that far below
            // position, so the push also lifts.
            velocity += (dist > 1e-5f ? d / dist : Vector3.up) * force * falloff / mass * Time.fixedDeltaTime;
        }
    }

    // Walks straight to its destination at speed (no navigation mesh).
    public class NavMeshAgent : Behaviour, ITick
    {
        public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2;
        public bool updateRotation = true, updatePosition = true, autoBraking = true;
        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;
        public Vector3 destination { get => m_Destination; set => SetDestination(value); }
        /// <summary>
        /// Always true here; Unity returns false when the destination cannot be requested.
        /// </summary>
        public bool SetDestination(Vector3 target) { m_Destination = target; m_HasPath = true; m_Stopped = false; return true; }
        public Vector3 velocity { get; private set; }
        public void Stop() { m_Stopped = true; velocity = Vector3.zero; }
        public void Stop(bool stopUpdates) => Stop();
        public void Resume() => m_Stopped = false;

        void ITick.Tick()
        {
            if (!enabled || !m_HasPath || m_Stopped || !updatePosition) return;
            Vector3 pos = transform.position, to = m_Destination - pos;
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-3f)) { velocity = Vector3.zero; return; }
            // Full speed from the first frame, and the turn to face the target is instant; Unity's
            // agent speeds up by acceleration and turns at angularSpeed.
            Vector3 step = to / dist * Math.Min(speed * Time.deltaTime, dist);
            transform.position = pos + step;
            velocity = Time.deltaTime > 0 ? step / Time.deltaTime : Vector3.zero;
            if (updateRotation && new Vector3(to.x, 0, to.z).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
        }
    }

    // ---- particles ----
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
    // Counts its particles: emitted at the emission rate while emit is on, or by Emit, each living its energy in game time.
    public class ParticleEmitter : Component, ITick
    {
        public bool emit = true, enabled = true;
        public float minEnergy = 3, maxEnergy = 3, minEmission = 50, maxEmission = 50;
        readonly List<float> m_Deaths = new List<float>();
        float m_Carry;
        public int particleCount { get { m_Deaths.RemoveAll(t => t <= Time.time); return m_Deaths.Count; } }
        public void Emit() => Emit((int)Random.Range(minEmission, maxEmission));
        public void Emit(int count) { for (int i = 0; i < count; i++) m_Deaths.Add(Time.time + Random.Range(minEnergy, maxEnergy)); }
        void ITick.Tick()
        {
            if (!emit || !enabled) return;
            m_Carry += Random.Range(minEmission, maxEmission) * Time.deltaTime;
            Emit((int)m_Carry); m_Carry -= (int)m_Carry;
        }
    }

    // ---- legacy GUI elements ----
    public class GUIElement : Behaviour { }
    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material;
        public Color color = Color.white;
        public Vector2 pixelOffset;
    }
    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }
}
