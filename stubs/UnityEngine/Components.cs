// Stand-in for the Unity engine: the components whose state the scripts set. Nothing is drawn or heard;
// an AudioSource holds a blank placeholder clip of 0.5 s and prints "♪ <object name>" when it starts.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public string sortingLayerName = "Default";
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float mass = 1;
        Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;

        // 固定ステップごとの積分（重力なし）
        internal void Step(float dt)
        {
            velocity += force * (dt / mass);
            force = new Vector2(0, 0);
            velocity *= 1 / (1 + drag * dt);
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string trigger;
        /// <summary>
        /// Parameters are only stored here and nothing reads them, so no state ever changes or
        /// animates, unlike Unity, where triggers and bools drive the Animator's transitions.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        /// <summary>
        /// particleCount only adds up emitted particles here; in Unity it counts live particles, so
        /// it falls as they expire.
        /// </summary>
        public void Emit(int count) => particleCount += count;
    }

    public class AudioSource : Behaviour
    {
        const double ClipLength = 0.5;
        public bool loop;
        public float volume = 1;
        bool playing;
        double startedAt;

        public bool isPlaying => playing && (loop || Engine.realtime - startedAt < ClipLength);

        public void Play()
        {
            if (!isPlaying) Console.WriteLine("♪ " + name);
            playing = true;
            startedAt = Engine.realtime;
        }

        public void Stop() => playing = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Outline : Behaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // 複製元のコンポーネントを呼ぶリスナーは複製先へ付け替える
        internal UnityEvent CloneFor(Dictionary<Object, Object> map)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in calls)
            {
                copy.AddListener(call.Target is Object target && map.TryGetValue(target, out Object mapped)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, call.Method)
                    : call);
            }
            return copy;
        }
    }
}
