// Stand-in for the Unity engine's Object: destroyed objects compare equal to null; Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool keepOnLoad;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Destroys at once, where Unity waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && c) c.gameObject.Remove(c);
            else if (obj) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj) => obj.keepOnLoad = true;

        /// <summary>Deep copy of the GameObject tree; fields that point inside it point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original is Component c ? c.gameObject : (GameObject)(Object)original, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, pair.Value, map);
            }
            if (parent != null) copy.transform.SetParent(parent);
            else Engine.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            // Every copy keeps its source's name, where Unity's Instantiate appends "(Clone)" to
            // the root's name.
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (var child in source.transform.children)
            {
                Clone(child.gameObject, map).transform.Link(go.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // Only public fields that are not readonly are copied, so private [SerializeField]
            // fields, which Unity copies, keep their defaults here.
            foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!f.IsInitOnly) f.SetValue(to, Copy(f.GetValue(from), map));
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            // The copy shares the same delegate here, while Unity does not serialize delegate
            // fields.
            if (value == null || value is string || value is Delegate) return value;
            Type type = value.GetType();
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Copy(item, map));
                return copy;
            }
            if (!type.IsClass || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object instance = Activator.CreateInstance(type);
            CopyFields(value, instance, map);
            return instance;
        }
    }
}
