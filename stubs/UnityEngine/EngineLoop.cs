// Stand-in for Unity's player loop, for the host and the tests: runs frames, tears the engine down, presses keys, sets scene values, makes prefabs, names layers and sets the data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's player loop, time moves only when Tick or Run is called, and each Tick runs
    /// Start, Update, coroutines, LateUpdate, a physics step, the Frame event and pending
    /// destruction in that order.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;
        const float LoadStep = 0.1f;
        const string DontDestroyOnLoadScene = "DontDestroyOnLoad";
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string activeScene = "";

        internal static event Action Frame;

        internal static event Action Resetting;

        public static void Tick(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // realtimeSinceStartup grows by the simulated dt rather than by wall-clock time as in
            // Unity, so it stays in step with Time.time while timeScale is 1.
            Time.realtimeSinceStartup += dt;
            // A pressed key counts as held only for the one Tick after PressKey and is then
            // released, whereas Unity's GetKey stays true for as long as the key is physically
            // down.
            Input.held.Clear();
            Input.held.UnionWith(Input.pressed);
            Input.pressed.Clear();
            AdvanceLoads();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (IsLive(behaviour) && !behaviour.started && behaviour.enabled)
                {
                    behaviour.started = true;
                    IEnumerator routine = Call(behaviour, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            ForEachStarted("Update");
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (IsLive(behaviour) && behaviour.coroutines.Contains(coroutine) && coroutine.steppedFrame != Time.frameCount)
                    {
                        Step(behaviour, coroutine);
                    }
                }
            }
            ForEachStarted("LateUpdate");
            // Physics steps once per frame after LateUpdate instead of on Unity's fixed timestep
            // before Update, and this loop makes no FixedUpdate pass.
            Physics2D.Step();
            if (Frame != null)
            {
                Frame();
            }
            foreach (KeyValuePair<Object, float> pair in new List<KeyValuePair<Object, float>>(destroyAt))
            {
                if (Time.time >= pair.Value)
                {
                    destroyAt.Remove(pair.Key);
                    Destroy(pair.Key);
                }
            }
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
            {
                Tick(FrameTime);
            }
        }

        public static void Reset()
        {
            foreach (GameObject root in objects.ToArray())
            {
                if (root.transform.parent == null)
                {
                    DestroyNow(root);
                }
            }
            objects.Clear();
            behaviours.Clear();
            toDestroy.Clear();
            destroyAt.Clear();
            loads.Clear();
            activeScene = "";
            SceneManager.ClearListeners();
            Physics2D.Clear();
            Input.pressed.Clear();
            Input.held.Clear();
            if (Resetting != null)
            {
                Resetting();
            }
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
        }

        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void MakePrefab(GameObject gameObject)
        {
            gameObject.SetActive(false);
            gameObject.isPrefab = true;
            gameObject.sceneName = null;
        }

        public static void SetAnimation(Animator animator, string state, params AnimationEvent[] events)
        {
            if (animator.controller == null)
            {
                animator.controller = new RuntimeAnimatorController();
            }
            animator.controller.states[state] = events;
        }

        public static void SetEntryAnimation(Animator animator, string state, params AnimationEvent[] events)
        {
            SetAnimation(animator, state, events);
            animator.controller.entryState = state;
        }

        public static void SetLayerName(int layer, string name)
        {
            LayerMask.names[layer] = name;
        }

        public static void SetDataPath(string folder)
        {
            Application.persistentDataPath = folder;
            PlayerPrefs.Load();
        }

        internal static void Register(GameObject gameObject)
        {
            gameObject.sceneName = activeScene;
            objects.Add(gameObject);
        }

        internal static void Added(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviours.Add(behaviour);
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Enable(behaviour);
                }
            }
        }

        internal static void ActivationChanged(GameObject gameObject, bool active)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null || gameObject.activeInHierarchy != active)
                {
                    continue;
                }
                if (active)
                {
                    Enable(behaviour);
                }
                else
                {
                    Disable(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    ActivationChanged(child.gameObject, active);
                }
            }
        }

        internal static void Step(MonoBehaviour behaviour, Coroutine coroutine)
        {
            if (coroutine.waiting != null && coroutine.waiting.KeepWaiting())
            {
                return;
            }
            coroutine.steppedFrame = Time.frameCount;
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    behaviour.coroutines.Remove(coroutine);
                    return;
                }
                coroutine.waiting = coroutine.routine.Current as YieldInstruction;
                if (coroutine.waiting != null)
                {
                    coroutine.waiting.Begin();
                }
            }
            catch (Exception exception)
            {
                behaviour.coroutines.Remove(coroutine);
                Debug.LogException(exception);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            destroyAt[obj] = Time.time + delay;
        }

        /// <summary>
        /// A child object makes its whole root tree survive loads here, while Unity honours
        /// DontDestroyOnLoad only for root objects and warns otherwise.
        /// </summary>
        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            Root(gameObject).sceneName = DontDestroyOnLoadScene;
        }

        internal static T Find<T>() where T : Object
        {
            foreach (GameObject gameObject in objects)
            {
                if (!gameObject.activeInHierarchy)
                {
                    continue;
                }
                T found = gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal static List<T> FindAll<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T)
                        {
                            found.Add(component as T);
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// An undefined tag simply matches nothing and gives null here, whereas Unity throws for a
        /// tag not defined in the tag manager.
        /// </summary>
        internal static GameObject FindWithTag(string tag)
        {
            return objects.Find(gameObject => gameObject.activeInHierarchy && gameObject.tag == tag);
        }

        internal static void SendMessage(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && IsLive(behaviour))
                {
                    Call(behaviour, message, argument);
                }
            }
        }

        internal static GameObject[] Roots(string scene)
        {
            return objects.FindAll(gameObject => gameObject.transform.parent == null && gameObject.sceneName == scene).ToArray();
        }

        internal static AsyncOperation Load(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation(sceneName);
            loads.Add(operation);
            return operation;
        }

        static void AdvanceLoads()
        {
            foreach (AsyncOperation operation in loads.ToArray())
            {
                // Progress climbs a fixed 0.1 per Tick up to 0.9 instead of following real loading
                // work, so every load takes several frames however small the scene.
                operation.progress = Math.Min(0.9f, operation.progress + LoadStep);
                if (operation.progress >= 0.9f && operation.allowSceneActivation)
                {
                    loads.Remove(operation);
                    operation.progress = 1f;
                    // No scene content is built here, unlike Unity: the new scene holds only kept
                    // and prefab objects, and anything else in it must be made by code reacting to
                    // the load.
                    foreach (GameObject root in objects.ToArray())
                    {
                        if (root.transform.parent == null && root.sceneName != DontDestroyOnLoadScene && !root.isPrefab)
                        {
                            DestroyNow(root);
                        }
                    }
                    activeScene = operation.sceneName;
                    SceneManager.RaiseLoaded(operation.sceneName);
                }
            }
        }

        static void ForEachStarted(string method)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (IsLive(behaviour) && behaviour.started && behaviour.enabled)
                {
                    Call(behaviour, method);
                }
            }
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.awoken && behaviour.gameObject.activeInHierarchy;
        }

        internal static void EnabledChanged(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (behaviour.enabled && !behaviour.enabledCalled)
            {
                behaviour.enabledCalled = true;
                Call(behaviour, "OnEnable");
            }
            else if (!behaviour.enabled && behaviour.enabledCalled)
            {
                behaviour.enabledCalled = false;
                Call(behaviour, "OnDisable");
            }
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (!behaviour.destroyed && !behaviour.enabledCalled && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enabledCalled = true;
                Call(behaviour, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour behaviour)
        {
            behaviour.coroutines.Clear();
            if (behaviour.enabledCalled)
            {
                behaviour.enabledCalled = false;
                Call(behaviour, "OnDisable");
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                Component component = (Component)obj;
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
                return;
            }
            Transform parent = gameObject.transform.parent;
            if (parent != null)
            {
                parent.children.Remove(gameObject.transform);
            }
            DestroyTree(gameObject);
        }

        static void DestroyTree(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                DestroyComponent(component);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        static void DestroyComponent(Component component)
        {
            if (component.destroyed)
            {
                return;
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Disable(behaviour);
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy");
                }
                behaviours.Remove(behaviour);
            }
            component.destroyed = true;
        }

        static GameObject Root(GameObject gameObject)
        {
            while (gameObject.transform.parent != null)
            {
                gameObject = gameObject.transform.parent.gameObject;
            }
            return gameObject;
        }

        static object Call(MonoBehaviour behaviour, string name, object argument = null)
        {
            MethodInfo method = Method(behaviour.GetType(), name, argument == null ? Type.EmptyTypes : new[] { argument.GetType() });
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(behaviour, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException);
                return null;
            }
        }

        static MethodInfo Method(Type type, string name, Type[] parameters)
        {
            string key = type.FullName + "." + name + (parameters.Length > 0 ? "(" + parameters[0].Name + ")" : "");
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type declaring = type; method == null && declaring != typeof(MonoBehaviour); declaring = declaring.BaseType)
                {
                    method = declaring.GetMethod(name, Members, null, parameters, null);
                }
                methods[key] = method;
            }
            return method;
        }
    }
}
