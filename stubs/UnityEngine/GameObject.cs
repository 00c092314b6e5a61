// Stand-in for the Unity engine: GameObject, with Unity's activation rules (Awake and OnEnable when
// a component first becomes active in the hierarchy).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true, null) { }

        internal GameObject(string name, bool active, Transform parent)
        {
            this.name = name;
            activeSelf = active;
            transform = (Transform)Attach(new Transform(), false);
            if (parent != null) transform.SetParent(parent, false);
            Host.objects.Add(this);
        }

        internal Component Attach(Component component, bool wake)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour b)
            {
                Host.behaviours.Add(b);
                if (wake && activeInHierarchy) b.Activate();
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null) AddComponent(r.type);
            }
            return Attach((Component)Activator.CreateInstance(type, true), true);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            // Objects that are not active in the hierarchy are searched too, this one included.
            // Unity's GetComponentInChildren without includeInactive returns only components found
            // on active objects.
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Activate(!was);
        }

        /// <summary>Sends Awake/OnEnable (or OnDisable) down the hierarchy after its activity changed.</summary>
        internal void Activate(bool active)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.destroyed) continue;
                if (active) b.Activate(); else b.Deactivate();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate(active);
            }
        }

        /// <summary>
        /// Only an exact match with the whole name counts here. Unity's Find also reads a name
        /// containing '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && o.name == name);

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) c.DestroyNow();
            destroyed = true;
            transform.parent?.children.Remove(transform);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        [NonSerialized] private GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        internal virtual void DestroyNow()
        {
            if (destroyed) return;
            if (this is MonoBehaviour b)
            {
                if (gameObject.activeInHierarchy) b.Deactivate();
                if (b.awoken) b.Send("OnDestroy");
                Host.behaviours.Remove(b);
            }
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour b && gameObject.activeInHierarchy)
                {
                    if (value) b.Activate(); else b.Deactivate();
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && !destroyed && gameObject.activeInHierarchy;
    }
}
