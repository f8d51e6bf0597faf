// Stand-in for the Unity engine (UnityEngine.dll), which can't run here: only the members that the scripts
// of src/ and stubs/ call, behaving as Unity does where the game depends on it (object lifecycle, coroutines
// on scaled time, SendMessage, Instantiate, deferred Destroy and LoadScene). No rendering, audio or physics
// engine. The Engine class at the end is the host's part: scene and prefab registries, frames, keys, clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        // 破棄済みのオブジェクトは Unity と同じく null と等しい
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be cloned here: any other Object fails the cast with
        /// InvalidCastException. Unity also accepts a component, copying its GameObject and
        /// returning the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
            => (T)(Object)Engine.Clone((GameObject)(Object)original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Clone((GameObject)(Object)original, go =>
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            });
            return (T)(Object)copy;
        }
        /// <summary>
        /// Destroying a component throws InvalidCastException here, while Unity removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
        /// <summary>
        /// A component argument throws here, where Unity accepts it. For a child object this marks
        /// its root as kept, while Unity works only on root objects and warns for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).transform.root.gameObject.kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset, doomed;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform)) Engine.Wake(Attach((Component)Activator.CreateInstance(type)));
            }
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            asset = Engine.buildingAsset;
            transform = (Transform)Attach(rect ? new RectTransform() : new Transform());
            if (!asset) Engine.objects.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (!asset) Engine.live.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Engine.Wake(Attach(new T()));

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && Engine.Call(mb, methodName)) received = true;
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static IEnumerable<GameObject> Active()
        {
            foreach (GameObject go in Engine.objects)
            {
                if (!go.destroyed && go.activeInHierarchy) yield return go;
            }
        }

        /// <summary>
        /// Matches the object's own name only; Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Active()) if (go.name == name) return go;
            return null;
        }

        /// <summary>
        /// Any string works as a tag here, and an undefined one just finds nothing, unlike Unity,
        /// which throws for a tag not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Active()) if (go.tag == tag) return go;
            return null;
        }

        /// <summary>
        /// As with FindWithTag, an undefined tag gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in Active()) if (go.tag == tag) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy) Engine.Enable(mb, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        public Coroutine StartCoroutine(string methodName)
            => Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.name == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // 平行移動のみ：子は親からのずれを保つ（回転・拡大は伝えない）
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * Vector3.up;
        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform { }

    public static class Resources
    {
        /// <summary>
        /// A path with no registered prefab gives a blank GameObject named after the last path
        /// segment, where Unity returns null.
        /// </summary>
        public static Object Load(string path) => Engine.Asset(path);
    }

    // ホスト側：シーンとプレハブの登録、フレーム進行、キー入力、ボタンのクリック
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> live = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static List<MonoBehaviour> sceneWake;
        static string sceneToLoad;
        internal static bool buildingAsset;
        internal static int frame;
        internal static double realtime => frame / 60.0;
        /// <summary>Errors and exceptions logged since the last Reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        public static void Press(string key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(string key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        /// <summary>Clicks the button if it can be clicked; false if it can't.</summary>
        public static bool Click(Button button)
        {
            if (button == null || !button.interactable || !button.enabled || !button.gameObject.activeInHierarchy) return false;
            button.onClick.Invoke();
            return true;
        }

        public static void Reset()
        {
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Destroy(go);
            EndFrame();
            coroutines.Clear();
            scenes.Clear();
            prefabs.Clear();
            assets.Clear();
            Errors.Clear();
            frame = 0;
            Time.Reset();
            Input.held.Clear();
            PlayerPrefs.Clear();
        }

        /// <summary>One frame of 1/60 s: Start, FixedUpdate and physics, Update, coroutines, then destroys and scene loads.</summary>
        public static void Frame()
        {
            frame++;
            Time.BeginFrame();
            StartPending();
            while (Time.FixedStep())
            {
                Each("FixedUpdate");
                foreach (Component c in live.ToArray())
                {
                    if (c is Rigidbody2D body && !c.destroyed && c.gameObject.activeInHierarchy) body.Step(Time.fixedDeltaTime);
                }
            }
            Time.EndFixed();
            StartPending();
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && frame >= c.resumeFrame && Time.now >= c.resumeAt) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            EndFrame();
        }

        static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        static void StartPending()
        {
            foreach (Component c in live.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && !mb.started && !mb.gameObject.doomed && Running(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        static void Each(string message)
        {
            foreach (Component c in live.ToArray())
            {
                if (c is MonoBehaviour mb && mb.started && Running(mb)) Call(mb, message);
            }
        }

        static void EndFrame()
        {
            // シーンを読み込むなら、残すもの以外も一緒に破棄する
            if (sceneToLoad != null)
            {
                foreach (GameObject go in objects) if (go.transform.parent == null && !go.kept) toDestroy.Add(go);
            }
            foreach (GameObject go in toDestroy.ToArray()) DestroyNow(go);
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
            live.RemoveAll(c => c.destroyed);
            Input.down.Clear();
            Input.up.Clear();
            if (sceneToLoad == null) return;
            string name = sceneToLoad;
            sceneToLoad = null;
            sceneWake = new List<MonoBehaviour>();
            scenes[name]();
            List<MonoBehaviour> wake = sceneWake;
            sceneWake = null;
            foreach (MonoBehaviour mb in wake) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        internal static void Destroy(GameObject go)
        {
            if ((object)go == null || go.asset) return;
            toDestroy.Add(go);
            Mark(go);
        }

        static void Mark(GameObject go)
        {
            go.doomed = true;
            foreach (Transform child in go.transform.children) Mark(child.gameObject);
        }

        /// <summary>
        /// Sends OnDisable when the object is active but never OnDestroy, which Unity sends to a
        /// destroyed script that has been awoken.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Activate(go, false);
            go.transform.parent?.children.Remove(go.transform);
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }

        // 階層内でアクティブが切り替わった：Awake/OnEnable、または OnDisable とコルーチン停止
        internal static void Activate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (on)
                {
                    Wake(mb);
                }
                else
                {
                    Enable(mb, false);
                    mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active) Activate(child.gameObject, on);
            }
        }

        internal static Component Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.gameObject.asset || !mb.gameObject.activeInHierarchy) return c;
            if (sceneWake != null)
            {
                sceneWake.Add(mb);
                return c;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled) Enable(mb, true);
            return c;
        }

        internal static void Enable(MonoBehaviour mb, bool on)
        {
            if (mb.onEnabled == on || (on && !mb.awoken)) return;
            mb.onEnabled = on;
            Call(mb, on ? "OnEnable" : "OnDisable");
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            return methods[(type, name)] = found;
        }

        // メソッドがあれば呼ぶ（IEnumerator を返すならコルーチンとして開始）。例外は Unity と同じくログに出して続ける
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo method = Method(mb.GetType(), name);
            if (method == null) return false;
            try
            {
                if (method.Invoke(mb, null) is IEnumerator routine) StartCoroutine(mb, routine, name);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
                return;
            }
            c.resumeFrame = frame + 1;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        internal static Object Asset(string path)
        {
            if (assets.TryGetValue(path, out GameObject found)) return found;
            buildingAsset = true;
            try
            {
                // 画像・演出などのアセットが無いものは空のプレースホルダー
                found = prefabs.TryGetValue(path, out Func<GameObject> build) ? build() : new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            }
            finally
            {
                buildingAsset = false;
            }
            return assets[path] = found;
        }

        internal static GameObject Clone(GameObject original, Action<GameObject> place)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            place?.Invoke(copy);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component source) || source is Transform) continue;
                // Only public instance fields are carried over to the copy. Unity also copies
                // private fields marked SerializeField and skips public fields of types it cannot
                // serialize.
                foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    if (value is UnityEvent e) value = e.CloneFor(map);
                    field.SetValue(pair.Value, value);
                }
            }
            if (copy.active) Activate(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform) { tag = source.tag, active = source.active };
            map[source] = go;
            go.transform.SetParent(parent);
            go.transform.position = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }
    }
}
