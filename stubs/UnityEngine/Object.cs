// Stand-in for the Unity engine: the base of every engine object, with Unity's null test for
// destroyed objects, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This gives the bare name, while Unity adds the type in brackets after it.
        /// </summary>
        public override string ToString() => name;

        /// <summary>Destroys at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Host.destroyQueue.Add((obj, Time.time + t));
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        /// <summary>Copies a GameObject with its children and components; references inside the copied
        /// hierarchy point at the copies. The copy has no parent, so it is active when its root is.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CopyObject(source, null, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            if (copy.activeSelf) copy.Activate(true);
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            // Every copy keeps the source's name, while Unity adds "(Clone)" to the root's name.
            var go = new GameObject(source.name, source.activeSelf, parent);
            map[source] = go;
            map[source.transform] = go.transform;
            pairs.Add((source.transform, go.transform));
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component to = go.Attach((Component)Activator.CreateInstance(c.GetType(), true), false);
                map[c] = to;
                pairs.Add((c, to));
            }
            foreach (Transform child in source.transform.children) CopyObject(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Private fields are copied here too, while Unity copies only public fields and
                // those marked SerializeField. Reference values other than objects, arrays, lists
                // and strings are left unset here, while Unity copies serializable classes.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // As in Unity, a multi-dimensional array is not copied: the copy keeps its own.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) ||
                        f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1) continue;
                    object value = f.GetValue(from);
                    if (value is Object o) f.SetValue(to, Map(o, map));
                    else if (value is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e) copy.SetValue(Map(e, map), i);
                        f.SetValue(to, copy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list) copy.Add(e is Object eo ? Map(eo, map) : e);
                        f.SetValue(to, copy);
                    }
                    else if (value is UI.Button.ButtonClickedEvent e) f.SetValue(to, e.Copy());
                    else if (value == null || f.FieldType.IsValueType || value is string) f.SetValue(to, value);
                }
            }
        }

        static Object Map(Object o, Dictionary<Object, Object> map) => o != null && map.TryGetValue(o, out Object copy) ? copy : o;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
