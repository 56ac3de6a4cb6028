// Stand-in for the Unity engine: objects, game objects, components and the transform tree.
// Plain C#; Host.cs plays the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a.destroyed;
            var bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
                return;
            // A zero delay destroys at once, so the object already compares equal to null on the
            // caller's next line, whereas Unity defers destruction to the end of the current
            // frame.
            if (t > 0f)
                Host.Later(t, () => DestroyNow(obj));
            else
                DestroyNow(obj);
        }

        /// <summary>
        /// Does nothing, as there are no scene loads here, whereas Unity moves the object into a
        /// scene that survives loading.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.DestroyTree();
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.Destroyed();
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // The clone is woken before it is parented, so its Awake and OnEnable run even under
            // an inactive parent (followed by OnDisable), which Unity would not do.
            var clone = Instantiate(original);
            GameObjectOf(clone).transform.SetParent(parent, false);
            return clone;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Awake has already run at the original's position, whereas Unity places the clone
            // before Awake.
            var clone = Instantiate(original);
            GameObjectOf(clone).transform.position = position;
            GameObjectOf(clone).transform.rotation = rotation;
            return clone;
        }

        public static Object Instantiate(Object original)
        {
            var source = GameObjectOf(original);
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType());
                CopyFields(original, copy, new Dictionary<Object, Object>(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var clone = source.CloneTree(map);
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map, pair.Key.GetType().Assembly == typeof(Object).Assembly);
            }
            clone.name = source.name + "(Clone)";
            clone.transform.position = source.transform.position;
            if (clone.activeInHierarchy)
                clone.WakeTree();
            return original is GameObject ? clone : map[original];
        }

        static GameObject GameObjectOf(Object o)
        {
            return o as GameObject ?? (o as Component)?.gameObject;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map, bool allFields)
        {
            for (var type = from.GetType(); type != typeof(Object) && type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // For script components, fields declared by engine base types are not copied;
                    // Behaviour's enabled flag is one of them, so a clone of a disabled script
                    // starts enabled, unlike in Unity.
                    if (field.DeclaringType.Assembly == typeof(Object).Assembly && field.DeclaringType != from.GetType() && !allFields)
                        continue;
                    // Script components keep only public fields, whereas Unity also copies private
                    // fields marked SerializeField.
                    var serialized = allFields || field.IsPublic;
                    if (!serialized || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), true)
                        || typeof(Delegate).IsAssignableFrom(field.FieldType))
                        continue;
                    field.SetValue(to, MapValue(field.GetValue(from), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            // Listeners added at run time are not serialized: a clone's event starts empty.
            if (value is Events.UnityEvent)
                return Activator.CreateInstance(value.GetType());
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (var i = 0; i < copy.Length; i++)
                    copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is System.Collections.IList list && value.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(MapValue(item, map));
                return copy;
            }
            return value;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Also returns components on inactive objects, whereas Unity's FindObjectOfType skips
            // inactive objects.
            return Host.Objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            Attach(t);
            Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Collider2D collider2D => GetComponent<Collider2D>();

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            var wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy)
                WakeTree();
            else if (wasActive && !activeInHierarchy)
                SleepTree();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = AddWithoutAwake(type);
            if (activeInHierarchy && c is Behaviour b)
                b.Wake();
            return c;
        }

        internal Component AddWithoutAwake(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var required in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                        AddComponent(required);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                var old = transform;
                t.gameObject = this;
                t.name = name;
                components[0] = t;
                t.TakeOver(old);
                return t;
            }
            Attach(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
                foreach (var child in transform.children)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Host.FindMethod(b.GetType(), methodName);
                // A message nobody receives passes silently, whereas Unity by default logs an
                // error.
                if (method != null)
                    method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(name) { active = active, tag = tag, layer = layer };
            map[this] = clone;
            if (transform is RectTransform rt)
                clone.AddWithoutAwake(typeof(RectTransform));
            map[transform] = clone.transform;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            clone.transform.rotation = transform.rotation;
            if (transform is RectTransform source)
                ((RectTransform)clone.transform).sizeDelta = source.sizeDelta;
            foreach (var c in components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParent(clone.transform, false);
            return clone;
        }

        internal void WakeTree()
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
                b.Wake();
            foreach (var child in transform.children.ToList())
            {
                if (child.gameObject.active)
                    child.gameObject.WakeTree();
            }
        }

        internal void SleepTree()
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
                b.Sleep();
            foreach (var child in transform.children.ToList())
                child.gameObject.SleepTree();
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToList())
                child.gameObject.DestroyTree();
            foreach (var c in components.ToList())
                c.Destroyed();
            destroyed = true;
            Host.Objects.Remove(this);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too, whereas Unity's GetComponentInParent without
            // includeInactive skips components on inactive objects.
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal virtual void Destroyed()
        {
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Host.Call(this, "Awake");
            }
            if (_enabled && !destroyed)
                Host.Call(this, "OnEnable");
        }

        internal void Sleep()
        {
            Host.StopCoroutines(this);
            if (_enabled)
                Host.Call(this, "OnDisable");
        }

        internal override void Destroyed()
        {
            if (destroyed)
                return;
            if (awoken && gameObject.activeInHierarchy)
                Sleep();
            Host.StopCoroutines(this);
            if (awoken)
                Host.Call(this, "OnDestroy");
            base.Destroyed();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Host.Later(time, () =>
            {
                // A name with no parameterless method is skipped silently, whereas Unity logs an
                // error when Invoke cannot find the method.
                if (this != null)
                    Host.Call(this, methodName);
            });
        }

    }

    public class Transform : Component, IEnumerable<Transform>
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Kept as a plain value that is neither combined with the parent's rotation nor used by
        /// position, unlike Unity's world-space rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            var wasActive = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            if (!wasActive && gameObject.activeInHierarchy)
                gameObject.WakeTree();
            else if (wasActive && !gameObject.activeInHierarchy)
                gameObject.SleepTree();
        }

        public Vector3 position
        {
            // Composes only parent offsets and scales and ignores rotation, whereas Unity also
            // rotates localPosition by the parent's rotation. Example: a root parent at (1,0,0)
            // with scale 2 and a localPosition of (1,1,0) gives (3,2,0).
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Vector3.Divide(value - _parent.position, _parent.lossyScale);
        }

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public int childCount => children.Count;

        internal virtual void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            rotation = old.rotation;
            _parent = old._parent;
            if (_parent != null)
                _parent.children[_parent.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var child in children)
                child._parent = this;
        }

        public void SetAsFirstSibling()
        {
            _parent?.children.Remove(this);
            _parent?.children.Insert(0, this);
        }

        public int GetSiblingIndex()
        {
            // A root object reports 0, whereas Unity gives its index among the scene's root
            // objects.
            return _parent == null ? 0 : _parent.children.IndexOf(this);
        }

        public IEnumerator<Transform> GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Mirrors localPosition and ignores the anchors and pivot that Unity's
            // anchoredPosition is measured from; setting it keeps z.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta;    }
}
