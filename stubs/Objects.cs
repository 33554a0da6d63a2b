// Stand-in for the engine's object model: objects, game objects with their components and
// transform hierarchy, and the script base class. Only what src/ and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        public string name { get; set; }

        /// <summary>Takes effect at the end of the frame, children included.</summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Engine.Instantiate(original, root => { root.position = position; root.rotation = rotation; });

        public static GameObject Instantiate(GameObject original, Transform parent) =>
            Engine.Instantiate(original, root => root.SetParent(parent, false));

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Active objects of the loaded scene, in the order they were created.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine._scene.Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<T>()).ToArray();

        /// <summary>
        /// sortMode is ignored here: results always come in creation order, as FindObjectsOfType
        /// gives them, while Unity promises no order for None.
        /// </summary>
        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object => FindObjectsOfType<T>();

        static bool Gone(Object o) => ReferenceEquals(o, null) || o._destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public enum FindObjectsSortMode { None }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new();
        internal bool _live;
        internal Func<GameObject> _prefab;
        bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Created(this);
        }

        public Transform transform => (Transform)_components[0];
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!_components.Any(required.m_Type0.IsInstanceOfType)) AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour script) Engine.SetDefaults(script);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Active objects only, this one first, then its children depth first.</summary>
        public T[] GetComponentsInChildren<T>() =>
            Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<T>()).ToArray();

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform._children.ToList())
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (!_live) return;
            if (value && activeInHierarchy) foreach (var g in Subtree()) Engine.Wake(g);
            if (!value && was) foreach (var g in Subtree()) Engine.Sleep(g);
        }

        /// <summary>Calls the named method on every script of this object while it is active.</summary>
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            foreach (var script in _components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    /// <summary>World position and rotation follow the parent; scale is kept but not applied.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> _children = new();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent => _parent;

        public Vector3 position
        {
            // The parent's rotation and scale do not act on localPosition here. Unity rotates and
            // scales the offset by the parent before adding it.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        /// <summary>
        /// With worldPositionStays true, only the world position is restored here; the world
        /// rotation changes with the new parent, whereas Unity keeps both.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
            if (worldPositionStays) position = world;
        }

        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled calls no OnEnable or OnDisable in this stub, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awake, _onEnabled, _started;

        /// <summary>Runs up to the first yield now; stops when this object is deactivated or destroyed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal int _frame;
        internal float _due;
    }
}
