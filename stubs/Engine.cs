// Stand-in for the engine's player loop: scene loading, prefabs, script messages, coroutines and
// the end-of-frame work. Engine, SceneManager.AddScene and the Input setters are the host's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The time one frame advances, in seconds.</summary>
        const float FrameTime = 0.02f;

        internal static readonly List<GameObject> _scene = new();
        static readonly List<GameObject> _toDestroy = new();
        static readonly List<Coroutine> _coroutines = new();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new();
        static List<GameObject> _building;
        static int _frame;
        static float _time;
        internal static string _sceneToLoad;

        /// <summary>Makes a prefab asset: its objects are not in the scene and get no messages.
        /// Instantiate runs the build function again for a fresh copy.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            GameObject root = null;
            Build(() => root = build());
            root._prefab = build;
            return root;
        }

        /// <summary>Runs frames: Start, FixedUpdate, Update, coroutines, LateUpdate, then the
        /// end of the frame (destroyed objects go, a scene load takes effect, input is reset).</summary>
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                _frame++;
                _time += FrameTime;
                foreach (var script in Enabled())
                    if (!script._started && script._onEnabled) { script._started = true; Send(script, "Start"); }
                Each("FixedUpdate");
                Each("Update");
                foreach (var c in _coroutines.ToList())
                    if (_coroutines.Contains(c) && c._frame < _frame && c._due <= _time) Step(c);
                Each("LateUpdate");
                foreach (var go in _toDestroy.ToList()) Kill(go);
                _toDestroy.Clear();
                if (_sceneToLoad != null) SwitchScene();
                Input.EndFrame();
            }
        }

        /// <summary>Quitting: every enabled script gets OnApplicationQuit.</summary>
        public static void Quit()
        {
            foreach (var script in Enabled()) Send(script, "OnApplicationQuit");
        }

        static List<GameObject> Build(Action build)
        {
            var outer = _building;
            var made = _building = new List<GameObject>();
            try { build(); } finally { _building = outer; }
            return made;
        }

        /// <summary>Objects are made by a scene's or a prefab's build function.</summary>
        internal static void Created(GameObject go) => _building.Add(go);

        internal static GameObject Instantiate(GameObject original, Action<Transform> place)
        {
            GameObject copy = null;
            var made = Build(() => copy = original._prefab());
            place(copy.transform);
            GoLive(made);
            return copy;
        }

        static void GoLive(List<GameObject> made)
        {
            foreach (var go in made) { go._live = true; _scene.Add(go); }
            foreach (var go in made) Wake(go);
        }

        static void SwitchScene()
        {
            string name = _sceneToLoad;
            _sceneToLoad = null;
            foreach (var root in _scene.Where(g => g.transform.parent == null).ToList()) Kill(root);
            GoLive(Build(SceneManager._scenes[name]));
        }

        /// <summary>Awake, then OnEnable, to each script of an object that is active at that moment.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (var script in go._components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy) return;
                if (!script._awake) { script._awake = true; Send(script, "Awake"); }
                if (go.activeInHierarchy && !script._onEnabled) { script._onEnabled = true; Send(script, "OnEnable"); }
            }
        }

        internal static void Sleep(GameObject go)
        {
            foreach (var script in go._components.OfType<MonoBehaviour>().Where(s => s._onEnabled).ToList())
            {
                script._onEnabled = false;
                _coroutines.RemoveAll(c => c._owner == script);
                Send(script, "OnDisable");
            }
        }

        internal static void Destroy(GameObject go) => _toDestroy.Add(go);

        static void Kill(GameObject go)
        {
            if (go._destroyed) return;
            var all = go.Subtree().ToList();
            foreach (var g in all) Sleep(g);
            foreach (var g in all)
                foreach (var script in g._components.OfType<MonoBehaviour>().Where(s => s._awake)) Send(script, "OnDestroy");
            foreach (var g in all)
            {
                g._destroyed = true;
                g._components.ForEach(c => c._destroyed = true);
                _scene.Remove(g);
            }
            go.transform.SetParent(null);
        }

        static List<MonoBehaviour> Enabled() =>
            _scene.SelectMany(g => g._components.OfType<MonoBehaviour>()).Where(s => s._onEnabled).ToList();

        static void Each(string message)
        {
            foreach (var script in Enabled())
                if (script._started && script._onEnabled) Send(script, message);
        }

        /// <summary>Calls a script's message by name, private or public, if it has one.</summary>
        internal static void Send(MonoBehaviour script, string message)
        {
            var key = (script.GetType(), message);
            if (!_methods.TryGetValue(key, out var method))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (var t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
                _methods[key] = method;
            }
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Serialized fields start as the engine leaves them: "" for a string, empty
        /// arrays and lists.</summary>
        internal static void SetDefaults(MonoBehaviour script)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(script) != null) continue;
                    var type = f.FieldType;
                    if (type == typeof(string)) f.SetValue(script, "");
                    else if (type.IsArray) f.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(script, Activator.CreateInstance(type));
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield: null or a WWW waits a frame, WaitForSeconds
        /// until that much frame time has passed.</summary>
        static void Step(Coroutine c)
        {
            if (!c._routine.MoveNext()) { _coroutines.Remove(c); return; }
            c._frame = _frame;
            c._due = _time + (c._routine.Current is WaitForSeconds wait ? wait._seconds : 0f);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> _scenes = new();

        /// <summary>Host: names a scene and the function that builds its objects.</summary>
        public static void AddScene(string sceneName, Action build) => _scenes[sceneName] = build;

        /// <summary>Takes effect at the end of the frame: the old scene's objects are destroyed,
        /// then the named scene is built and its objects get Awake and OnEnable.</summary>
        public static void LoadScene(string sceneName) => Engine._sceneToLoad = sceneName;
    }
}
