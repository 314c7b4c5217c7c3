// Stands in for the Unity engine: renderers, sounds, texts, colliders, the camera and the Animator.
// Nothing is drawn or played: sprites and clips are names, a sound is a line of output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool playOnAwake;

        /// <summary>Writes `sound CLIP` unless muted.</summary>
        public void Play()
        {
            if (!mute) Engine.Out.WriteLine("sound " + (clip == null ? "" : clip.name));
        }

        /// <summary>A sound is one line when it starts, so there is nothing to stop.</summary>
        public void Stop() { }
    }

    public abstract class Collider2D : Behaviour
    {
        /// <summary>Hit-tested in world space around the object's position, unrotated and unscaled.</summary>
        internal abstract bool Contains(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool Contains(Vector2 point)
        {
            Vector2 d = point - (Vector2)transform.position;
            return Math.Abs(d.x) <= size.x / 2f && Math.Abs(d.y) <= size.y / 2f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 point)
        {
            return (point - (Vector2)transform.position).magnitude <= radius;
        }
    }

    /// <summary>Orthographic, a 1280x720 screen, orthographicSize 5, so 72 pixels a world unit.</summary>
    public class Camera : Behaviour
    {
        internal const float PixelsPerUnit = 72f;

        /// <summary>
        /// Any object with a Camera counts here, whatever its tag or enabled state, and the first
        /// one found is returned; Unity's Camera.main returns only the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Engine.Find<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 640f) / PixelsPerUnit, c.y + (v.y - 360f) / PixelsPerUnit, c.z + v.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3((v.x - c.x) * PixelsPerUnit + 640f, (v.y - c.y) * PixelsPerUnit + 360f, 0f);
        }
    }

    /// <summary>What a controller asset holds, given by the host: the starting state, the bool
    /// transitions and the animation events.</summary>
    public class AnimatorController
    {
        internal readonly string startState;
        internal readonly List<(string from, string to, string flag, bool value)> transitions = new List<(string, string, string, bool)>();
        internal readonly List<(string state, float seconds, string method)> events = new List<(string, float, string)>();

        public AnimatorController(string startState) { this.startState = startState; }

        public AnimatorController Transition(string from, string to, string flag, bool value)
        {
            transitions.Add((from, to, flag, value));
            return this;
        }

        public AnimatorController Event(string state, float seconds, string method)
        {
            events.Add((state, seconds, method));
            return this;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        private AnimatorController controllerValue;
        private string state;
        private float stateTime;
        private HashSet<int> fired = new HashSet<int>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public AnimatorController controller
        {
            get { return controllerValue; }
            set { controllerValue = value; Enter(value.startState); }
        }

        public void Play(string stateName) { Enter(stateName); }

        public void SetBool(string flag, bool value) { bools[flag] = value; }

        /// <summary>
        /// The layer argument is ignored, since this stub has a single state; Unity returns the
        /// state of the layer at that index.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }

        private void Enter(string stateName)
        {
            state = stateName;
            stateTime = 0f;
            fired.Clear();
        }

        internal override void AfterCopy()
        {
            fired = new HashSet<int>(fired);
            bools = new Dictionary<string, bool>(bools);
        }

        /// <summary>Runs once a frame after Update: the current state's due events, then the first
        /// transition whose bool holds.</summary>
        internal void Tick(float deltaTime)
        {
            if (controllerValue == null) return;
            stateTime += deltaTime;
            for (int i = 0; i < controllerValue.events.Count; i++)
            {
                var e = controllerValue.events[i];
                if (e.state == state && stateTime >= e.seconds && fired.Add(i)) Engine.Message(gameObject, e.method);
            }
            foreach (var t in controllerValue.transitions)
            {
                if (t.from == state && bools.TryGetValue(t.flag, out bool v) && v == t.value)
                {
                    Enter(t.to);
                    break;
                }
            }
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt
    }

    /// <summary>Set by the player for each frame; a press lasts one frame, a held button until
    /// released.</summary>
    public static class Input
    {
        internal static bool buttonDown;
        internal static bool buttonHeld;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string typed = "";

        public static Vector3 mousePosition { get; internal set; } = new Vector3(640f, 360f, 0f);

        /// <summary>
        /// Only button 0 can report a press or a hold here; Unity also reports the right and middle
        /// buttons, 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }

        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool anyKeyDown { get { return keysDown.Count > 0 || typed.Length > 0 || buttonDown; } }

        public static string inputString { get { return typed; } }

        internal static void EndFrame()
        {
            buttonDown = false;
            keysDown.Clear();
            typed = "";
        }
    }
}
