// Stands in for the Unity engine: the frame loop, scenes, physics and the host's hooks. The host
// (the example program, or a test) registers scenes, feeds each frame's input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour, IEnumerator, float, int)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int? pendingLevel;
        static double fixedTime;
        static int frame;

        /// <summary>What the scripts asked for, a line each: "log: ", "scene: ", "url: ", "sound: ", "quit", "indicator".</summary>
        public static readonly List<string> Events = new List<string>();

        /// <summary>Every texture, button, label, box and slider that the last frame drew.</summary>
        public static readonly List<(string kind, Rect rect, string what)> Drawn = new List<(string, Rect, string)>();

        /// <summary>Called with each line of Events as it happens.</summary>
        public static Action<string> Output = line => { };

        public static bool QuitRequested { get; internal set; }

        public static void Register(int sceneIndex, Action build) => scenes[sceneIndex] = build;

        /// <summary>Clears everything that a run leaves and loads the scene, as a fresh start of the game.</summary>
        public static void Start(int sceneIndex)
        {
            objects.Clear(); destroying.Clear(); invokes.Clear(); coroutines.Clear(); Physics.touching.Clear(); Events.Clear(); Drawn.Clear();
            Time.time = 0f; Time.timeScale = 1f; fixedTime = 0; frame = 0;
            AudioListener.volume = 1f; QuitRequested = false; Screen.showCursor = true;
            PlayerPrefs.Load();
            Load(sceneIndex);
        }

        /// <summary>Keeps an object, with its children, out of the running scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            foreach (Transform t in Tree(gameObject.transform)) objects.Remove(t.gameObject);
            return gameObject;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Drawn.Clear();
            // Awake and Start both wait for the start of the next Frame here, for scene objects
            // and for Instantiate's copies alike; Unity calls Awake as soon as an object is loaded
            // or instantiated.
            foreach (MonoBehaviour b in Behaviours(false).Where(b => !b.awoken).ToList()) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Behaviours(true).Where(b => !b.started).ToList()) { b.started = true; Call(b, "Start"); }
            float delta = Time.frameTime * Time.timeScale;
            Time.deltaTime = Time.fixedDeltaTime;
            // Time.time is not advanced until after these steps, so FixedUpdate sees the previous
            // frame's time; in Unity, Time.time read inside FixedUpdate gives the fixed time.
            while (fixedTime + Time.fixedDeltaTime <= Time.time + delta + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Behaviours(true)) Call(b, "FixedUpdate");
                Physics.Step();
            }
            Time.time += delta;
            Time.deltaTime = delta;
            foreach (MonoBehaviour b in Behaviours(true)) Call(b, "Update");
            // An agent moves in a straight line toward its destination at constant speed, with no
            // path, obstacles, acceleration or turning, unlike Unity's NavMeshAgent.
            foreach (NavMeshAgent agent in Live().SelectMany(g => g.components).OfType<NavMeshAgent>().Where(a => a.enabled && a.destination.HasValue))
            {
                Vector3 way = agent.destination.Value - agent.transform.position;
                float step = Math.Min(agent.speed * Time.deltaTime, way.magnitude);
                agent.transform.position += way.normalized * step;
            }
            foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.Item1 && due.Item1.gameObject.activeInHierarchy) Call(due.Item1, due.Item2);
            }
            foreach (var due in coroutines.Where(c => c.Item3 <= Time.time && c.Item4 < frame).ToList())
            {
                coroutines.Remove(due);
                if (due.Item1 && due.Item1.gameObject.activeInHierarchy) Resume(due.Item1, due.Item2);
            }
            GUI.inside = true;
            foreach (MonoBehaviour b in Behaviours(true)) Call(b, "OnGUI");
            GUI.inside = false;
            EndFrame();
            Input.NextFrame();
        }

        static void EndFrame()
        {
            foreach (Object o in destroying.ToList())
            {
                if (o is Component c && !(o is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); continue; }
                if (!(o is GameObject g) || !g) continue;
                g.transform.parent?.children.Remove(g.transform);
                foreach (Transform t in Tree(g.transform)) Remove(t.gameObject);
            }
            destroying.Clear();
            Physics.touching.RemoveWhere(p => !p.Item1 || !p.Item2);
            if (pendingLevel is int level)
            {
                foreach (GameObject g in objects.ToList()) Remove(g);
                objects.Clear(); invokes.Clear(); coroutines.Clear(); Physics.touching.Clear(); destroying.Clear();
                Load(level);
            }
        }

        // Takes an object out of the running scene; it and its components then compare equal to null.
        static void Remove(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) Call(b, "OnDestroy");
            foreach (Component part in g.components) part.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }

        static void Load(int level)
        {
            pendingLevel = null;
            if (!scenes.TryGetValue(level, out Action build)) { Report("log: no scene is registered for index " + level); return; }
            Application.loadedLevel = level;
            Report("scene: " + level);
            build();
        }

        public static void Report(string line)
        {
            Events.Add(line);
            Output(line);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g && g.activeInHierarchy).ToList();

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly) =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b && (!enabledOnly || b.enabled)).ToList();

        internal static IEnumerable<Transform> Tree(Transform root) => new[] { root }.Concat(root.children.SelectMany(Tree));

        // Calls a message method; an exception in one script is logged and the frame goes on.
        internal static void Call(MonoBehaviour b, string methodName, params object[] args)
        {
            MethodInfo m = b.Method(methodName);
            if (m == null || !b) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (Exception e)
            {
                Exception cause = e.InnerException ?? e;
                Report("log: " + cause.GetType().Name + " in " + b.GetType().Name + "." + methodName + ": " + cause.Message);
            }
        }

        internal static void Send(GameObject g, string methodName, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, methodName, arg);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            coroutines.Add((owner, routine, Time.time + wait, frame));
        }

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""), true) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var part = (Component) c.Copy();
                part.gameObject = copy;
                if (part is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(part);
                map[c] = part;
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            if (parent != null) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            if (parent == null)
                foreach (Component part in map.Values.OfType<Component>().Where(p => !(p is Transform)))
                    Remap(part, map);
            return copy;
        }

        // References into the copied tree are pointed at the copies, as the engine does.
        static void Remap(Component part, Dictionary<Object, Object> map)
        {
            for (Type t = part.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(part);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(part, copy);
                    else if (value is Object[] array && f.FieldType.IsArray)
                    {
                        var copies = (Object[]) array.Clone();
                        for (int i = 0; i < copies.Length; i++)
                            if (copies[i] != null && map.TryGetValue(copies[i], out Object c)) copies[i] = c;
                        f.SetValue(part, copies);
                    }
                }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>The length of each frame that the host runs, in unscaled seconds.</summary>
        public static float frameTime = 0.02f;
    }

    public static class Physics
    {
        /// <summary>Every layer but layer 2, which raycasts leave out.</summary>
        public const int DefaultRaycastLayers = -5;

        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Moves bodies by their velocity, then sends enter and exit messages for the pairs of
        // sphere colliders that came to overlap or parted.
        internal static void Step()
        {
            // Bodies move by their velocity alone, with no gravity and no collision response;
            // Unity pulls bodies down by gravity unless useGravity is off.
            foreach (Rigidbody body in Engine.Live().SelectMany(g => g.components).OfType<Rigidbody>().Where(r => !r.isKinematic).ToList())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            List<SphereCollider> colliders = Colliders().ToList();
            for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                SphereCollider a = colliders[i], b = colliders[j];
                // Only sphere colliders are tested, messages need no Rigidbody on either side, and
                // only Enter and Exit are sent; Unity needs a Rigidbody on one of the two and also
                // sends Stay messages.
                bool overlap = Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
                if (overlap == touching.Contains((a, b))) continue;
                if (overlap) touching.Add((a, b)); else touching.Remove((a, b));
                string phase = overlap ? "Enter" : "Exit";
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Send(a.gameObject, "OnTrigger" + phase, b);
                    Engine.Send(b.gameObject, "OnTrigger" + phase, a);
                }
                else
                {
                    Vector3 relative = Velocity(a) - Velocity(b);
                    Engine.Send(a.gameObject, "OnCollision" + phase, new Collision { gameObject = b.gameObject, relativeVelocity = relative });
                    Engine.Send(b.gameObject, "OnCollision" + phase, new Collision { gameObject = a.gameObject, relativeVelocity = -relative });
                }
            }
        }

        static Vector3 Velocity(Collider c) => c.rigidbody ? c.rigidbody.velocity : Vector3.zero;

        static IEnumerable<SphereCollider> Colliders() => Engine.Live().SelectMany(g => g.components).OfType<SphereCollider>().Where(c => c.enabled);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            // Only sphere colliders can be hit, and queryTriggerInteraction is ignored, so
            // triggers are always hit; in Unity, QueryTriggerInteraction.Ignore skips them.
            foreach (SphereCollider c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - c.radius * c.radius);
                if (disc < 0f) continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0f) t = -b + MathF.Sqrt(disc);
                if (t < 0f || t > maxDistance || (hitInfo.collider != null && t >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation { }
}
