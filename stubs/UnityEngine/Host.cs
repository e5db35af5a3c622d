// Stand-in for the Unity player loop. The host (example/ and the tests) registers how each scene is built,
// opens the first one, and drives it: frames of game time, taps on world objects and clicks on UI objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        internal static AsyncOperation loading;
        internal static double time;
        internal static bool mouseDown;
        static GameObject tapped;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // Loads the scene at once and runs its first frame.
        public static void Open(string name)
        {
            Load(name);
            Frame();
        }

        // Takes a built object out of the scene: a template that only Instantiate copies.
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go.transform);
            return go;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        public static void Tap(GameObject target)
        {
            tapped = target;
            Frame();
        }

        public static void Click(GameObject target)
        {
            EventSystem.current.currentSelectedGameObject = target;
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
                Guard(() => handler.OnPointerDown(new PointerEventData()));
            Button button = target.GetComponent<Button>();
            if (button && button.interactable) Guard(button.onClick.Invoke);
            Frame();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            mouseDown = tapped;
            if (tapped && tapped.activeInHierarchy)
                foreach (MonoBehaviour behaviour in tapped.GetComponents<MonoBehaviour>()) Call(behaviour, "OnMouseOver");
            tapped = null;

            List<MonoBehaviour> behaviours = Walk().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => Runs(b) && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours) if (Runs(behaviour)) Call(behaviour, "Update");
            foreach (MonoBehaviour behaviour in behaviours) if (Runs(behaviour)) Call(behaviour, "LateUpdate");

            var due = invokes.Where(i => i.due <= time).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (var invoke in due) if (invoke.behaviour) Call(invoke.behaviour, invoke.method);

            // Each coroutine steps once per frame here whatever it yields, so a yielded
            // WaitForSeconds lasts one frame, unlike Unity, which waits that long.
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.behaviour || !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);

            Sweep(roots);
            mouseDown = false;

            if (loading != null)
            {
                // Progress rises by 0.3 a frame up to 0.9 here, not with real loading as in Unity.
                // Once it is at 0.9 with activation allowed, the scene is switched within this
                // same frame.
                if (loading.allowSceneActivation && loading.progress >= 0.9f) pendingScene = loading.scene;
                else loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            }
            if (pendingScene != null)
            {
                Load(pendingScene);
                Frame();
            }
        }

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static void Load(string name)
        {
            foreach (Transform root in roots.ToList()) Object.Destroy(root.gameObject);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = null;
            pendingScene = null;
            tapped = null;
            scenes[name]();
            foreach (Transform root in roots.ToList()) Awaken(root.gameObject);
        }

        // Every active object of the scene, parents before their children.
        internal static IEnumerable<GameObject> Walk() => Walk(roots.ToList());

        static IEnumerable<GameObject> Walk(List<Transform> level)
        {
            foreach (Transform t in level.Where(t => t.gameObject.activeInHierarchy))
            {
                yield return t.gameObject;
                foreach (GameObject go in Walk(t.children.ToList())) yield return go;
            }
        }

        // Awake runs once, when an object in the scene (not a prefab) is first active.
        internal static void Awaken(GameObject go)
        {
            Transform root = go.transform;
            while (root.parent != null) root = root.parent;
            if (!roots.Contains(root) || !go.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (Transform child in go.transform) Awaken(child.gameObject);
        }

        internal static void Call(MonoBehaviour behaviour, string name)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) Guard(() => method.Invoke(behaviour, null));
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log((e as TargetInvocationException)?.InnerException ?? e); }
        }

        static void Sweep(List<Transform> level)
        {
            level.RemoveAll(t => t.destroyed);
            foreach (Transform t in level)
            {
                t.gameObject.components.RemoveAll(c => c.destroyed);
                Sweep(t.children);
            }
        }

        // Instantiate: copies the hierarchy and each component's public fields; references inside the copied
        // hierarchy (button listeners among them) point to the copy. Awake runs before it returns.
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, null, map);
            copy.name += "(Clone)";
            // Only public fields are copied here. Unity also copies private fields marked
            // SerializeField.
            foreach (var pair in map.Where(p => p.Key is Component))
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
            if (position.HasValue) copy.transform.position = position.Value;
            Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            if (parent != null) copy.transform.SetParent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1)) map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                case string _:
                    return value;
                case Object o:
                    return map.TryGetValue(o, out object mapped) ? mapped : o;
                case UnityEvent e:
                    return CopyFields(e, map);
                case Delegate d:
                    return d.Target == null ? d : Delegate.CreateDelegate(d.GetType(), d.Target is Object ? CopyValue(d.Target, map) : CopyFields(d.Target, map), d.Method);
                case Array array:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list:
                    IList newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
            }
            // Any other reference, such as an instance of a plain serializable class, is shared by
            // original and copy here, whereas Unity gives the copy its own.
            return value;
        }

        // An event (or a listener's closure) is copied field by field.
        static object CopyFields(object source, Dictionary<object, object> map)
        {
            object copy = RuntimeHelpers.GetUninitializedObject(source.GetType());
            for (Type type = source.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    field.SetValue(copy, CopyValue(field.GetValue(source), map));
            return copy;
        }
    }
}
