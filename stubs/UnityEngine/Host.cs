// Plain stand-in for Unity's player loop, for the host program that builds the scene in code:
// scene start, one frame per call (Start, physics, Update, coroutines, Invoke, animation events,
// OnGUI, deferred Destroy), Instantiate's copy, and the host's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Call
        {
            internal MonoBehaviour target;
            internal string method;
            internal double time;
            internal bool done;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Call> calls = new List<Call>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static bool loaded;
        internal static int frame;
        internal static double now;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The touches on the screen this frame, set by the host.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>The keys held this frame, set by the host; a key held now and not last frame is pressed.</summary>
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        /// <summary>Exceptions the game threw inside a message, printed and kept, as Unity's console does.</summary>
        public static readonly List<string> Errors = new List<string>();

        internal static bool KeyDown(KeyCode key) => Keys.Contains(key) && !lastKeys.Contains(key);

        /// <summary>Empties the scene and the clock, for a new run in the same process.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            calls.Clear();
            doomed.Clear();
            contacts.Clear();
            Touches.Clear();
            Keys.Clear();
            lastKeys.Clear();
            Errors.Clear();
            loaded = false;
            frame = 0;
            now = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
        }

        /// <summary>Sets an object built by the host aside as a prefab: never found, updated or collided.</summary>
        public static void MakePrefab(GameObject go) => go.prefab = true;

        /// <summary>Any scene object by name, inactive ones too: what the host's inspector sees.</summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name && g.InScene);

        /// <summary>Loads the scene the host built: Awake and OnEnable for every active script.</summary>
        public static void StartScene()
        {
            loaded = true;
            foreach (GameObject root in objects.Where(g => g.transform.parent is null && g.InScene && g.active).ToList())
                Walk(root, true, true);
        }

        /// <summary>Runs one frame of the given length in seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            // What the host's calls destroyed between frames goes first, as at the end of the frame they came in.
            Flush();
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> live = Scripts();
            foreach (MonoBehaviour b in live.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics(Time.deltaTime);
            foreach (MonoBehaviour b in live.Where(b => b.started && Runs(b)))
                Send(b, "Update");
            foreach (Coroutine c in routines.ToList())
                if (!c.done && frame >= c.resumeFrame && now + 1e-6 >= c.resumeTime)
                    Step(c);
            routines.RemoveAll(c => c.done);
            foreach (Call c in calls.ToList().Where(c => !c.done && now + 1e-6 >= c.time))
            {
                c.done = true;
                if (c.target)
                    Send(c.target, c.method);
            }
            calls.RemoveAll(c => c.done);
            foreach (Animation a in Live().SelectMany(g => g.GetComponents<Animation>()).Where(a => a.isEnabled).ToList())
                a.Sample();
            // OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout and
            // repaint, and again for each input event.
            foreach (MonoBehaviour b in Scripts())
                Send(b, "OnGUI");
            Flush();
            lastKeys = new HashSet<KeyCode>(Keys);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy && g.InScene);

        static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.isEnabled).ToList();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.isEnabled && b.go.activeInHierarchy && b.go.InScene;

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            Send(b, "OnEnable");
        }

        /// <summary>Sends OnEnable or OnDisable down a subtree whose activeInHierarchy changed.</summary>
        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (loaded && was != go.activeInHierarchy && go.InScene)
                Walk(go, !was, true);
        }

        static void Walk(GameObject go, bool on, bool root)
        {
            if (!root && !go.active)
                return;
            if (on)
                foreach (Animation a in go.GetComponents<Animation>().Where(a => a.playAutomatically && a.isEnabled))
                    a.Play();
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.isEnabled).ToList())
            {
                if (on)
                    Enable(b);
                else
                {
                    Send(b, "OnDisable");
                    b.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Walk(child.gameObject, on, false);
        }

        /// <summary>Calls a message or an invoked method by name, if the script has it.</summary>
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
                methods[(b.GetType(), message)] = m;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(b.GetType().Name + "." + message, e.InnerException);
            }
        }

        static void Report(string where, Exception e)
        {
            string line = $"{e.GetType().Name} in {where}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}";
            Errors.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Runs a coroutine to its next yield.</summary>
        internal static void Step(Coroutine c)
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
                Report(c.owner.GetType().Name + " coroutine", e);
                c.done = true;
                return;
            }
            c.resumeFrame = frame + 1;
            // Any yield value other than WaitForSeconds resumes on the next frame, including a
            // nested coroutine; Unity waits for a nested coroutine to finish first.
            c.resumeTime = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        static void Flush()
        {
            foreach (Object o in doomed.ToList())
            {
                if (o.destroyed)
                    continue;
                if (o is GameObject go)
                {
                    if (go.activeInHierarchy && go.InScene)
                        Walk(go, false, true);
                    go.transform.parent?.children.Remove(go.transform);
                    // No OnDestroy message reaches the destroyed scripts here, while Unity sends
                    // one.
                    Doom(go);
                }
                else if (o is Component c)
                {
                    if (c is MonoBehaviour b && b.isEnabled && b.go.activeInHierarchy)
                        Send(b, "OnDisable");
                    c.go.components.Remove(c);
                    c.destroyed = true;
                }
            }
            doomed.Clear();
        }

        static void Doom(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.children.ForEach(t => Doom(t.gameObject));
        }

        /// <summary>Instantiate: copies the object, its children and its components' fields;
        /// references into the original point into the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject copy = CopyTree(original, null, map, pairs);
            foreach ((Component from, Component to) in pairs)
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            foreach (MonoBehaviour b in pairs.Select(p => p.Item2).OfType<MonoBehaviour>())
                b.awoken = b.started = false;
            copy.transform.localPosition = original.transform.position;
            copy.name = original.name + "(Clone)";
            if (loaded && copy.active)
                Walk(copy, true, true);
            return copy;
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var to = new GameObject(from.name, from.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            to.active = from.active;
            to.tag = from.tag;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localScale = from.transform.localScale;
            to.transform.rotation = from.transform.rotation;
            to.transform.eulerAngles = from.transform.eulerAngles;
            if (parent is not null)
            {
                parent.children.Add(to.transform);
                to.transform.parentTransform = parent;
            }
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                to.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in from.transform.children)
                CopyTree(child.gameObject, to.transform, map, pairs);
            return to;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Dynamic bodies fall; colliders that begin or stop overlapping get their messages.</summary>
        static void Physics(float dt)
        {
            foreach (Rigidbody2D body in Live().SelectMany(g => g.GetComponents<Rigidbody2D>()).Where(r => r.bodyType == RigidbodyType2D.Dynamic).ToList())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * dt);
                // Bodies get no collision response here: non-trigger colliders only receive
                // OnCollisionEnter2D and still pass through each other, unlike Unity's solver,
                // which keeps them apart.
                body.transform.position += (Vector3)body.velocity * dt;
            }
            List<Collider2D> colliders = Live().SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.isEnabled).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].go != colliders[j].go && colliders[i].Overlaps(colliders[j]))
                        touching.Add((colliders[i], colliders[j]));
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !contacts.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, "OnTriggerEnter2D", b);
                    Tell(b, "OnTriggerEnter2D", a);
                }
                else
                {
                    Tell(a, "OnCollisionEnter2D", new Collision2D(b));
                    Tell(b, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            // Only trigger pairs are told they separated: OnCollisionExit2D and the Stay messages
            // are never sent here, while Unity sends them.
            foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !touching.Contains(p)).ToList())
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, "OnTriggerExit2D", b);
                    Tell(b, "OnTriggerExit2D", a);
                }
            contacts = touching;
        }

        static void Tell(Collider2D to, string message, object arg)
        {
            if (to.destroyed || !to.go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in to.go.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, arg);
        }
    }
}
