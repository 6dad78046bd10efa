// Stand-in for the Unity engine (not Unity's code): objects, components, the hierarchy and the
// lifecycle messages, just as far as the game's scripts and the host in example/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        public string name;

        public int GetInstanceID() => id;
        internal virtual bool Dead => destroyed;

        // Like Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.Dead, bn = b is null || b.Dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied in this stub, and passing a component fails the
            // cast, unlike Unity, which accepts a component and returns the copy of that component
            // on a copied object.
            var src = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            foreach (var g in src.Subtree())
                foreach (var o in new Object[] { g, g.transform }.Concat(g.components))
                {
                    var c = (Object)o.MemberwiseClone();
                    c.id = ++nextId;
                    if (c is MonoBehaviour b) b.awoken = b.started = false;
                    map[o] = c;
                }
            // Fields that point into the copied hierarchy are pointed at the copies.
            foreach (var c in map.Values)
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            var copy = (GameObject)map[src];
            copy.transform.parent = null;
            copy.keep = false;
            copy.name = src.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Objects.AddRange(copy.Subtree());
            if (copy.activeInHierarchy) foreach (var g in copy.Subtree()) if (g.activeInHierarchy) g.Activated();
            return copy;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                case IDictionary d: return Activator.CreateInstance(v.GetType(), d);
                default: return v;
            }
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0) { Engine.After(t, false, () => Destroy(obj)); return; }
            // A component passed here is ignored in this stub, unlike Unity, which removes it from
            // its object; with no delay the object also goes at once, whereas Unity waits for the
            // end of the frame.
            if (!(obj is GameObject g) || g.destroyed) return;
            foreach (var s in g.Subtree().Where(s => s.activeInHierarchy).ToList()) s.Deactivated();
            foreach (var s in g.Subtree()) { s.destroyed = true; Engine.Objects.Remove(s); }
            g.transform.SetParent(null);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A child here marks its root as kept, unlike Unity, which applies this only to root
            // objects and warns otherwise.
            var t = ((target as Component)?.gameObject ?? (GameObject)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            bool any = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) any |= b.Call(methodName, value);
            if (!any) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            var was = Subtree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (value) foreach (var g in Subtree()) { if (g.activeInHierarchy) g.Activated(); }
            else foreach (var g in was) g.Deactivated();
        }

        internal List<GameObject> Subtree()
        {
            var all = new List<GameObject> { this };
            foreach (var c in transform.children) all.AddRange(c.gameObject.Subtree());
            return all;
        }
        internal void Activated()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
        }
        internal void Deactivated()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                if (b.enabled) b.Call("OnDisable");
                Engine.routines.RemoveAll(r => r.owner == b && (r.dead = true));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Dead => gameObject is null || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        // Sends a message by name, whatever its visibility; false when this behaviour has no such method.
        internal bool Call(string name, object arg = null)
        {
            var m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Start(routine, this);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.it == routine && (r.dead = true));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Parent scale is ignored in this stub, unlike Unity, where the parents' scale also
            // scales the local offset.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>
        /// The local position and rotation are kept, so the world position moves with the new
        /// parent in this stub, unlike Unity's SetParent, which by default keeps the world
        /// position.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
        public Transform GetChild(int index) => children[index];
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
