// Stand-in for the core of the Unity engine, which is not rebuilt here: Object, GameObject, Component,
// Transform, RectTransform, MonoBehaviour, ScriptableObject, the attributes the scripts carry, and the
// frame loop (Engine.RunFrame) that calls the scripts as Unity does. Only what src/ and play/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame; destroying null does nothing.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keptOnLoad = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            Engine.objects.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool keptOnLoad;
        internal GameObject parent;
        internal readonly List<GameObject> children = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }
        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Turning an object on here only runs the Awakes not yet run. Unity also calls
            // OnEnable when an object is turned on and OnDisable when it is turned off, and this
            // stub calls neither.
            if (!was && activeInHierarchy) Engine.AwakeTree(this);
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.m_Type0.IsInstanceOfType)) AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is RectTransform rect)
            {
                // A UI object's transform is its RectTransform.
                rect.localPosition = transform.localPosition;
                rect.rotation = transform.rotation;
                components[0] = rect;
                return rect;
            }
            components.Add(component);
            if (component is MonoBehaviour script && activeInHierarchy) Engine.Awake(script);
            return component;
        }
        /// <summary>Calls the method on every script of this object, private ones too.</summary>
        public void SendMessage(string methodName, object value)
        {
            // An object with no script that has the method gets no call and no error in this stub.
            // Unity's default for SendMessage needs a receiver and logs an error when there is
            // none.
            foreach (var script in GetComponents<MonoBehaviour>()) Engine.Call(script, methodName, value);
        }
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// An unknown tag gives null in this stub, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    /// <summary>World position is the parent's position plus localPosition (no rotation or scale).</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent => gameObject.parent?.transform;
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => gameObject.children.Count;
        public Transform GetChild(int index) => gameObject.children[index].transform;
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            gameObject.parent?.children.Remove(gameObject);
            gameObject.parent = newParent?.gameObject;
            newParent?.gameObject.children.Add(gameObject);
            if (worldPositionStays) position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>The four corners around the centre, bottom-left first, then clockwise.</summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            // The size here is sizeDelta around a centred pivot. Unity works from the rect, which
            // equals sizeDelta only when the anchors meet, and the corners sit around the centre
            // only when the pivot is at the centre.
            float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
            fourCornersArray[0] = new Vector3(-w, -h, 0);
            fourCornersArray[1] = new Vector3(-w, h, 0);
            fourCornersArray[2] = new Vector3(w, h, 0);
            fourCornersArray[3] = new Vector3(w, -h, 0);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    /// <summary>The frame loop that Unity runs; the start and the tests call RunFrame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(MonoBehaviour who, MethodInfo what, float due)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();
        static readonly List<(MonoBehaviour who, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static bool loading;
        static int frameCount;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>One frame: Starts, Updates, due Invokes, coroutines, NavMeshAgents, then Destroys and a waiting scene load.</summary>
        public static void RunFrame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down.UnionWith(Input.pressed);
            Input.pressed.Clear();
            var scripts = FindScripts();
            foreach (var s in scripts.Where(s => !s.started)) if (Alive(s)) { s.started = true; Call(s, "Start"); }
            foreach (var s in scripts) if (s.started && Alive(s)) Call(s, "Update");
            foreach (var due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.who) Invoke(due.who, due.what, null);
            }
            // Any yielded value other than an unfinished AsyncOperation resumes the coroutine on
            // the next frame here. In Unity, yield instructions such as a wait for seconds hold it
            // longer.
            foreach (var c in coroutines.Where(c => c.frame < frameCount).ToList())
            {
                if (!Alive(c.who)) coroutines.Remove(c);
                else if (!(c.routine.Current is AsyncOperation op && !op.isDone) && !Step(c.who, c.routine)) coroutines.Remove(c);
            }
            foreach (var agent in Object.FindObjectsOfType<AI.NavMeshAgent>()) agent.Move(Time.deltaTime);
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.down.Clear();
            SceneManager.EndOfFrame();
        }

        static List<MonoBehaviour> FindScripts() => Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.awoken).ToList();
        static bool Alive(MonoBehaviour s) => s && s.gameObject.activeInHierarchy;

        internal static void Awake(MonoBehaviour script)
        {
            if (loading || script.awoken) return;
            script.awoken = true;
            Call(script, "Awake");
        }
        internal static void AwakeTree(GameObject go)
        {
            if (loading) return;
            foreach (var script in go.GetComponents<MonoBehaviour>()) if (go.activeInHierarchy) Awake(script);
            foreach (var child in go.children.ToList()) if (child.activeInHierarchy) AwakeTree(child);
        }

        /// <summary>Calls a method by name, private ones too; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var m = Method(script.GetType(), method, args.Length);
            if (m != null) Invoke(script, m, args);
        }
        /// <summary>A method by name and argument count, private ones too; looked up once a type, since Start and Update are called every frame.</summary>
        static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name, argCount), out var m))
                methods[(type, name, argCount)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            return m;
        }
        static void Invoke(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Invoke(MonoBehaviour script, string method, float delay)
        {
            var m = Method(script.GetType(), method, 0);
            if (m == null) Debug.LogError("Trying to Invoke method: " + script.GetType().Name + "." + method + " couldn't be called.");
            else invokes.Add((script, m, Time.time + delay));
        }

        internal static bool IsInvoking(MonoBehaviour script, string method) => invokes.Any(i => i.who == script && i.what.Name == method);

        internal static void StartCoroutine(MonoBehaviour script, IEnumerator routine)
        {
            if (Step(script, routine)) coroutines.Add((script, routine, frameCount));
        }
        static bool Step(MonoBehaviour script, IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); return false; }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (var child in go.children.ToList()) DestroyNow(child);
                foreach (var c in go.components) c.destroyed = true;
                go.parent?.children.Remove(go);
                objects.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }
}
