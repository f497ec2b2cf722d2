// Plain stand-in for the Unity engine: Instantiate copies a GameObject tree with its components.
// Public and [SerializeField] fields are copied; references into the copied tree point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component comp ? comp.gameObject : original as GameObject;
            // An Object that is neither a GameObject nor a Component comes back as the same
            // instance, unlike Unity, which copies it too.
            if (source == null) return original;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            Func<object, object> remap = v => Remap(v, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from) ((Component)pair.Value).CopyFrom(from, remap);
            }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            EngineHost.Instantiated(copy);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name);
            g.tag = source.tag;
            g.SetActiveSilently(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                n.name = g.name;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, g.transform, map);
            }
            return g;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
                CopySerializedFields(value, copy, typeof(object), v => Remap(v, map));
                return copy;
            }
            return value;
        }

        /// <summary>Copies the public and [SerializeField] instance fields declared below stopAt.</summary>
        internal static void CopySerializedFields(object from, object to, Type stopAt, Func<object, object> remap)
        {
            for (Type t = from.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (!Serialized(f.FieldType)) continue;
                    f.SetValue(to, remap(f.GetValue(from)));
                }
            }
        }

        /// <summary>The field types Unity's serializer keeps.</summary>
        private static bool Serialized(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false);
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
