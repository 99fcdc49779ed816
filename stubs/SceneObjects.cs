// Stand-in for the Unity engine's Object, GameObject, Component, Behaviour, MonoBehaviour, Transform and RectTransform (not the engine; a plain version that lets the game's code run).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything the engine holds by reference.</summary>
    public class Object
    {
        private string _name = "";

        /// <summary>The object's name; a component shares its GameObject's name.</summary>
        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Copies <paramref name="original"/>. A GameObject is rebuilt under the same name with a copy of
        /// its transform hierarchy and a new instance of each component type (enabled flags, positions and
        /// rects carried over, other fields left at their defaults), then woken if active. A component
        /// returns its counterpart on the copied GameObject. Anything else is copied member by member.
        /// Throws <see cref="ArgumentException"/> for null, as the engine does.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject gameObject)
            {
                return (T)(Object)GameObject.Clone(gameObject);
            }
            if (original is Component component)
            {
                GameObject copy = GameObject.Clone(component.gameObject);
                return (T)(Object)copy.ComponentAt(component.gameObject.IndexOf(component));
            }
            return (T)original.MemberwiseClone();
        }

        /// <summary>Frees what <paramref name="obj"/> holds; a texture lets go of its pixels.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                obj.Release();
            }
        }

        /// <summary>Frees what this object holds.</summary>
        protected virtual void Release()
        {
        }

        /// <summary>The components of type <typeparamref name="T"/> on every active GameObject, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in EngineLoop.GameObjects)
            {
                if (gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.Components.OfType<T>());
                }
            }
            return found.ToArray();
        }

        /// <summary>The object's name.</summary>
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>Marks a component type that a GameObject may hold only once.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DisallowMultipleComponentAttribute : Attribute
    {
    }

    /// <summary>A scene object: a Transform plus the components added to it.</summary>
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private readonly int _generation;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform transform = new Transform();
            transform.Bind(this);
            _components.Add(transform);
            _generation = EngineLoop.Register(this);
        }

        /// <summary>The object's Transform (a RectTransform once one has been added).</summary>
        public Transform transform => (Transform)_components[0];

        public bool activeSelf => _activeSelf;

        /// <summary>True when this object and all its parents are active.</summary>
        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return _activeSelf && (parent == null || parent.gameObject == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Adds a new <typeparamref name="T"/>. A MonoBehaviour gets Awake now (or when the object first
        /// becomes active), then OnEnable. Adding a Transform type the object already has returns the
        /// existing one; adding a RectTransform replaces the plain Transform, keeping parent and children.
        /// Returns null for a second component of a [DisallowMultipleComponent] type.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (transform is T existing)
            {
                return existing;
            }
            return (T)Attach(new T());
        }

        /// <summary>The first component that is a <typeparamref name="T"/> (by class, base class or interface), or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        /// <summary>Components of type <typeparamref name="T"/> on this object, then on its children depth-first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                CollectInChildren(this, includeInactive, found);
            }
            return found.ToArray();
        }

        /// <summary>Components of type <typeparamref name="T"/> on this object, then on each parent upward; inactive objects are skipped.</summary>
        public T[] GetComponentsInParent<T>()
        {
            List<T> found = new List<T>();
            for (Transform current = transform; current != null; current = current.parent)
            {
                GameObject owner = current.gameObject;
                if (owner != null && owner.activeInHierarchy)
                {
                    owner.CollectOwn(found);
                }
            }
            return found.ToArray();
        }

        /// <summary>Activates or deactivates the object, sending Awake/OnEnable/OnDisable through its hierarchy.</summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            Refresh(this);
        }

        internal int Generation => _generation;

        internal int IndexOf(Component component) => _components.IndexOf(component);

        internal Component ComponentAt(int index) => _components[index];

        internal IEnumerable<Component> Components => _components;

        /// <summary>Brings every MonoBehaviour under <paramref name="root"/> in line with its active and enabled state.</summary>
        internal static void Refresh(GameObject root)
        {
            foreach (Component component in root._components.ToArray())
            {
                (component as MonoBehaviour)?.Refresh();
            }
            foreach (Transform child in root.transform.Children())
            {
                if (child.gameObject != null)
                {
                    Refresh(child.gameObject);
                }
            }
        }

        internal static GameObject Clone(GameObject source)
        {
            GameObject copy = CopyTree(source, null);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy._activeSelf = source._activeSelf;
            Refresh(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy._activeSelf = false;
            Type transformType = source.transform.GetType();
            if (transformType != typeof(Transform))
            {
                copy.Attach((Component)Activator.CreateInstance(transformType));
            }
            copy.transform.CopyStateFrom(source.transform);
            if (parent != null)
            {
                copy.transform.AttachTo(parent);
            }
            for (int i = 1; i < source._components.Count; i++)
            {
                Component original = source._components[i];
                Component added = (Component)Activator.CreateInstance(original.GetType());
                added.CopyStateFrom(original);
                copy.Attach(added);
            }
            foreach (Transform child in source.transform.Children())
            {
                CopyTree(child.gameObject, copy.transform);
            }
            if (parent != null)
            {
                copy._activeSelf = source._activeSelf;
            }
            return copy;
        }

        private Component Attach(Component component)
        {
            if (component is Transform replacement)
            {
                component.Bind(this);
                replacement.TakeOver(transform);
                _components[0] = replacement;
                return replacement;
            }
            Type type = component.GetType();
            if (type.IsDefined(typeof(DisallowMultipleComponentAttribute), true) && _components.Exists(c => c.GetType() == type))
            {
                return null;
            }
            component.Bind(this);
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.Track(behaviour, _generation);
                behaviour.Refresh();
            }
            return component;
        }

        private void CollectOwn<T>(List<T> found)
        {
            foreach (Component component in _components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
        }

        private static void CollectInChildren<T>(GameObject gameObject, bool includeInactive, List<T> found)
        {
            gameObject.CollectOwn(found);
            foreach (Transform child in gameObject.transform.Children())
            {
                GameObject owner = child.gameObject;
                if (owner != null && (includeInactive || owner._activeSelf))
                {
                    CollectInChildren(owner, includeInactive, found);
                }
            }
        }
    }

    /// <summary>Something attached to a GameObject.</summary>
    public class Component : Object
    {
        private GameObject _gameObject;

        /// <summary>The GameObject this component is attached to.</summary>
        public GameObject gameObject => _gameObject;

        /// <summary>The Transform of the GameObject this component is attached to.</summary>
        public Transform transform => _gameObject?.transform;

        /// <summary>The GameObject's name.</summary>
        public override string name
        {
            get { return _gameObject != null ? _gameObject.name : base.name; }
            set
            {
                if (_gameObject != null)
                {
                    _gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();

        public T[] GetComponentsInParent<T>() => _gameObject.GetComponentsInParent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => _gameObject.GetComponentsInChildren<T>(includeInactive);

        internal void Bind(GameObject owner)
        {
            _gameObject = owner;
        }

        /// <summary>Takes the state an Instantiate copy keeps from <paramref name="source"/>, a component of the same type.</summary>
        internal virtual void CopyStateFrom(Component source)
        {
        }
    }

    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        private bool _enabled = true;

        /// <summary>Switching a MonoBehaviour on an active object sends OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                EnabledChanged();
            }
        }

        /// <summary>True when enabled and its GameObject is active in the hierarchy.</summary>
        public bool isActiveAndEnabled => _enabled && gameObject != null && gameObject.activeInHierarchy;

        internal virtual void EnabledChanged()
        {
        }

        internal override void CopyStateFrom(Component source)
        {
            _enabled = ((Behaviour)source)._enabled;
        }
    }

    /// <summary>
    /// Base of the game's scripts. The engine messages Awake, OnEnable, Start, Update, OnGUI and OnDisable
    /// are found by name (any access level, most derived class first) and called by reflection.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly string[] _messageNames = Enum.GetNames(typeof(Message));
        private static readonly Dictionary<Type, MethodInfo[]> _messageCache = new Dictionary<Type, MethodInfo[]>();

        private bool _awoken;
        private bool _live;
        private bool _started;

        internal enum Message
        {
            Awake,
            OnEnable,
            Start,
            Update,
            OnGUI,
            OnDrawGizmos,
            OnDisable,
        }

        internal bool Started => _started;

        internal override void EnabledChanged()
        {
            Refresh();
        }

        /// <summary>Sends Awake on first activation, then OnEnable or OnDisable when the live state flips.</summary>
        internal void Refresh()
        {
            GameObject owner = gameObject;
            if (owner == null)
            {
                return;
            }
            if (!_awoken && owner.activeInHierarchy)
            {
                _awoken = true;
                Send(Message.Awake);
            }
            bool live = enabled && owner.activeInHierarchy;
            if (live == _live)
            {
                return;
            }
            _live = live;
            Send(live ? Message.OnEnable : Message.OnDisable);
        }

        internal void RunStart()
        {
            _started = true;
            Send(Message.Start);
        }

        internal void Send(Message message)
        {
            MethodInfo method = MessagesOf(GetType())[(int)message];
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static MethodInfo[] MessagesOf(Type type)
        {
            if (_messageCache.TryGetValue(type, out MethodInfo[] methods))
            {
                return methods;
            }
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            methods = new MethodInfo[_messageNames.Length];
            for (int i = 0; i < _messageNames.Length; i++)
            {
                for (Type current = type; current != null && current != typeof(MonoBehaviour); current = current.BaseType)
                {
                    methods[i] = current.GetMethod(_messageNames[i], flags, null, Type.EmptyTypes, null);
                    if (methods[i] != null)
                    {
                        break;
                    }
                }
            }
            _messageCache[type] = methods;
            return methods;
        }
    }

    /// <summary>Position, rotation and place in the hierarchy of a GameObject (no scale).</summary>
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;

        /// <summary>Position relative to the parent.</summary>
        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        /// <summary>Position in the world.</summary>
        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.position + _parent.rotation * _localPosition; }
            set { _localPosition = _parent == null ? value : Quaternion.Conjugate(_parent.rotation) * (value - _parent.position); }
        }

        /// <summary>Rotation in the world.</summary>
        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Conjugate(_parent.rotation) * value; }
        }

        /// <summary>The parent Transform, or null at the root; setting it is <see cref="SetParent"/>.</summary>
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        /// <summary>Moves this Transform under <paramref name="newParent"/> (null for the root), keeping its world position and rotation.</summary>
        public void SetParent(Transform newParent)
        {
            if (newParent == _parent)
            {
                return;
            }
            for (Transform ancestor = newParent; ancestor != null; ancestor = ancestor._parent)
            {
                if (ancestor == this)
                {
                    throw new InvalidOperationException("A Transform cannot be parented under itself or its own child.");
                }
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            AttachTo(newParent);
            position = worldPosition;
            rotation = worldRotation;
            if (gameObject != null)
            {
                GameObject.Refresh(gameObject);
            }
        }

        /// <summary>The descendant reached by a path of child names such as "Red/Quad", or null.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current._children.Find(child => child.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        /// <summary>Turns so forward points at <paramref name="worldPosition"/> with up as near <paramref name="worldUp"/> as possible.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude < 1e-6f)
            {
                return;
            }
            rotation = Quaternion.LookRotation(direction, worldUp);
        }

        internal List<Transform> Children() => new List<Transform>(_children);

        /// <summary>Re-links under <paramref name="newParent"/> keeping the local position and rotation.</summary>
        internal void AttachTo(Transform newParent)
        {
            _parent?._children.Remove(this);
            _parent = newParent;
            newParent?._children.Add(this);
        }

        /// <summary>Takes the place of <paramref name="old"/> in the hierarchy.</summary>
        internal void TakeOver(Transform old)
        {
            CopyStateFrom(old);
            _parent = old._parent;
            if (_parent != null)
            {
                _parent._children[_parent._children.IndexOf(old)] = this;
            }
            foreach (Transform child in old._children)
            {
                child._parent = this;
                _children.Add(child);
            }
            old._children.Clear();
            old._parent = null;
        }

        internal override void CopyStateFrom(Component source)
        {
            Transform other = (Transform)source;
            _localPosition = other._localPosition;
            _localRotation = other._localRotation;
        }
    }

    /// <summary>A Transform for UI, with a rectangle in its local space.</summary>
    public class RectTransform : Transform
    {
        /// <summary>The rectangle in local space, relative to the position.</summary>
        public Rect rect { get; set; }

        /// <summary>Fills the four world corners of <see cref="rect"/>: bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                throw new ArgumentException("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
            }
            Rect r = rect;
            Vector3 origin = position;
            Quaternion turn = rotation;
            fourCornersArray[0] = origin + turn * new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = origin + turn * new Vector3(r.x, r.yMax, 0f);
            fourCornersArray[2] = origin + turn * new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = origin + turn * new Vector3(r.xMax, r.y, 0f);
        }

        internal override void CopyStateFrom(Component source)
        {
            base.CopyStateFrom(source);
            if (source is RectTransform other)
            {
                rect = other.rect;
            }
        }
    }
}
