// Unity engine stand-in: plain engine components (Canvas, CanvasGroup, Camera, renderers, particles, animator, audio) holding their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }

        public bool isRootCanvas
        {
            get
            {
                Transform p = transform.parent;
                return p == null || p.GetComponentInParent<Canvas>() == null;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    // An orthographic camera looking along +z from its transform's position.
    public sealed class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize { get; set; } = 5f;

        float HalfWidth
        {
            get
            {
                float h = Screen.height * rect.height;
                return orthographicSize * (h == 0f ? 1f : Screen.width * rect.width / h);
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            return new Vector3(origin.x + (position.x - 0.5f) * 2f * HalfWidth,
                               origin.y + (position.y - 0.5f) * 2f * orthographicSize,
                               origin.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            return new Vector3((position.x - origin.x) / (2f * HalfWidth) + 0.5f,
                               (position.y - origin.y) / (2f * orthographicSize) + 0.5f,
                               position.z - origin.z);
        }
    }

    public class Renderer : Component
    {
        Material shared;
        Material instance;

        public Material sharedMaterial
        {
            get { return instance ?? shared; }
            set { shared = value; instance = null; }
        }

        // Like Unity: asking for the material gives this renderer its own copy.
        public Material material
        {
            get
            {
                if (instance == null && shared != null) instance = new Material(shared);
                return instance;
            }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class ParticleSystem : Component
    {
        internal bool looping = true;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public bool loop
            {
                get { return system.looping; }
                set { system.looping = value; }
            }
        }

        public MainModule main { get { return new MainModule(this); } }
    }

    public struct AnimatorStateInfo
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        readonly HashSet<int> triggers = new HashSet<int>();
        int stateHash;

        // A stable hash of the name (the same string always gives the same number).
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name ?? "")
                {
                    hash ^= c;
                    hash *= 16777619;
                }
                return (int)hash;
            }
        }

        public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(StringToHash(name), out v) ? v : 0f; }
        public void SetInteger(string name, int value) { ints[StringToHash(name)] = value; }
        public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; }
        public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }
        public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
        public void Play(string stateName) { stateHash = StringToHash(stateName); }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
    }

    // Nothing is heard here: a looping clip keeps "playing", a one-shot clip is over at once.
    public sealed class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        public bool isPlaying { get { return playing && loop; } }

        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
    }
}
