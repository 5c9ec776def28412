// Plain stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines. Positions compose by adding the parent's position; rotation and
// scale are kept as values. Messages, frames and physics live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>False when null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool liveA = a, liveB = b;
            if (!liveA || !liveB)
                return liveA == liveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Deferred to the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (o)
                Host.doomed.Add(o);
        }

        /// <summary>
        /// Only a GameObject survives the cast, so a Component original reaches Host.Clone as null.
        /// Unity instead copies the component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Clone(original as GameObject);

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Host.objects.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>In the scene: not part of a prefab the host set aside, and not destroyed.</summary>
        internal bool InScene
        {
            get
            {
                Transform t = transform;
                while (t.parent is not null)
                    t = t.parent;
                return !t.gameObject.prefab && !destroyed;
            }
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            Host.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour b && Host.loaded && activeInHierarchy && InScene)
                Host.Enable(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned even when the object itself is inactive.
            // Unity returns a component only from an active GameObject.
            T found = GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in transform.children.Where(c => c.gameObject.active))
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        /// <summary>Active scene objects only, at any depth.</summary>
        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// rotation and eulerAngles are separate fields here, so setting one leaves the other
        /// unchanged, and neither is combined with the parent's. In Unity both describe the same
        /// world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale. For a child at local (1, 0, 0) under a parent scaled by 2, the result here is
            // parent + (1, 0, 0), where Unity gives parent + (2, 0, 0).
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position, as SetParent does.</summary>
        public Transform parent { get => parentTransform; set => SetParent(value); }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            bool was = go.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            Host.ActivationChanged(go, was);
        }

        public int GetSiblingIndex() => parentTransform is null
            ? Host.objects.Where(g => g.transform.parent is null).ToList().IndexOf(go)
            : parentTransform.children.IndexOf(this);

        public void SetAsFirstSibling()
        {
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(0, this);
        }

        /// <summary>
        /// The offset is added to localPosition as given. Unity's Translate moves along the
        /// object's own axes by default, turning the offset by the rotation.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
        public void Translate(Vector3 translation) => localPosition += translation;
    }

    /// <summary>The transform of a UI object; anchoredPosition is its local x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour b && Host.loaded && go.activeInHierarchy && go.InScene)
                {
                    if (value)
                        Host.Enable(b);
                    else
                        Host.Send(b, "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.routines.Add(c);
            Host.Step(c);
            return c;
        }

        public void StopAllCoroutines() => Host.routines.ForEach(c => c.done |= c.owner == this);

        /// <summary>Calls the named method, private ones included, after the delay in game time.</summary>
        public void Invoke(string methodName, float time) =>
            Host.calls.Add(new Host.Call { target = this, method = methodName, time = Host.now + time });

        public void CancelInvoke() => Host.calls.ForEach(c => c.done |= c.target == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
