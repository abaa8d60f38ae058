// Stand-in for the engine's prefab assets: a blank prefab of a component type, in place of the asset files.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Prefab
    {
        /// <summary>
        /// A prefab asset: a GameObject with the component; each public GameObject or component field points at a new
        /// blank child built the same way, but for a type already being built further up, which stays null.
        /// </summary>
        public static T Blank<T>() where T : Component => (T)Blank(typeof(T));
        public static Component Blank(Type type) => Blank(type, type.Name, null, new HashSet<Type>());

        static Component Blank(Type type, string name, Transform parent, HashSet<Type> building)
        {
            var go = new GameObject(name);
            if (parent == null) go.asset = true;
            else go.transform.Link(parent);
            Component c = go.AddComponent(type);
            building.Add(type);
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType == typeof(GameObject))
                {
                    var child = new GameObject(f.Name);
                    child.transform.Link(go.transform);
                    f.SetValue(c, child);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && !building.Contains(f.FieldType))
                {
                    f.SetValue(c, Blank(f.FieldType, f.Name, go.transform, building));
                }
            }
            building.Remove(type);
            return c;
        }
    }
}
