/*
 * Static helpers that the scene builders import with using static. Obj creates and places a
 * GameObject. Add attaches a component, fills its null serialized fields through Defaults, and
 * then runs the caller's init, so init can rely on non-null strings, arrays and lists
 * (SFX_Container's clips.Add, for instance). Sprite, Trigger and Animator are thin wrappers over
 * Add, and Prefab switches EngineHost.PrefabMode on only while its factory runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// What a scene file holds, written in code: objects, components and their inspector values.
    /// </summary>
    public static class Build
    {
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
        {
            GameObject g = new GameObject(name);
            // The tag is set only when one is given, so untagged objects keep the default tag.
            if (tag != null) g.tag = tag;
            // worldPositionStays is false and localPosition is set afterwards, so x and y are
            // relative to the parent; a hint at (0, -3) under the curtain sits three units below
            // it.
            if (parent != null) g.transform.SetParent(parent.transform, false);
            g.transform.localPosition = new Vector3(x, y, 0);
            // Deactivation comes last, after parenting and placement.
            if (!active) g.SetActive(false);
            return g;
        }

        /// <summary>Adds a component with Unity's serialized defaults, then sets its inspector values.</summary>
        public static T Add<T>(GameObject g, Action<T> init = null) where T : Component
        {
            T c = g.AddComponent<T>();
            // Only MonoBehaviours get the defaults pass, so built-in components such as
            // SpriteRenderer and BoxCollider2D keep their own state. init runs after that pass, so
            // its values always win.
            if (c is MonoBehaviour) Defaults(c, 0);
            if (init != null) init(c);
            return c;
        }

        /// <summary>A blank placeholder sprite of w × h world units.</summary>
        public static Sprite Art(string name, float w = 1, float h = 1)
        {
            return new Sprite(name, w, h);
        }

        public static Sprite[] Arts(string name, int count, float w = 1, float h = 1)
        {
            Sprite[] sprites = new Sprite[count];
            // Names run from 0 upward; Arts("digit", 10) gives digit_0 to digit_9.
            for (int i = 0; i < count; i++) sprites[i] = Art(name + "_" + i, w, h);
            return sprites;
        }

        public static SpriteRenderer Sprite(GameObject g, string name, float w = 1, float h = 1, float alpha = 1)
        {
            return Add<SpriteRenderer>(g, r =>
            {
                r.sprite = Art(name, w, h);
                // Alpha 0 makes a sprite start invisible, as the curtain, the logo and the dim
                // background do.
                r.color = new Color(1, 1, 1, alpha);
            });
        }

        /// <summary>A trigger collider of w × h.</summary>
        public static BoxCollider2D Trigger(GameObject g, float w, float h)
        {
            return Add<BoxCollider2D>(g, c =>
            {
                c.size = new Vector2(w, h);
                c.isTrigger = true;
            });
        }

        public static Animator Animator(GameObject g, AnimationTable table = null, bool enabled = true)
        {
            return Add<Animator>(g, a =>
            {
                // table may be null, leaving the animator with no controller; enabled false yields
                // an animator that is built but inactive.
                a.controller = table;
                a.enabled = enabled;
            });
        }

        /// <summary>Builds a prefab asset: outside the scene, no lifecycle until instantiated.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            // The previous flag is restored in finally, so nested Prefab calls and a throwing
            // factory both leave PrefabMode as it was before.
            bool was = EngineHost.PrefabMode;
            EngineHost.PrefabMode = true;
            try
            {
                return make();
            }
            finally
            {
                EngineHost.PrefabMode = was;
            }
        }

        /// <summary>
        /// Unity never leaves a serialized string, array, List or [Serializable] class field null.
        /// </summary>
        private static void Defaults(object o, int depth)
        {
            // The depth cap ends the recursion for [Serializable] classes that hold fields of
            // their own type.
            if (depth > 7) return;
            // Walks from the runtime type up through its base types. It stops at types from the
            // assembly that defines Component and at object, so only script-declared fields are
            // touched. DeclaredOnly visits each field once, at the level that declares it.
            for (Type t = o.GetType(); t != null && t.Assembly != typeof(Component).Assembly && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Skips [NonSerialized] and readonly fields, and any field that is already
                    // non-null, so field initializers survive.
                    if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(o) != null) continue;
                    // A private field is filled only when it carries [SerializeField].
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(ft))
                    {
                        // A parameterless constructor, public or not, is used when one exists;
                        // otherwise the object is created without running any constructor. The
                        // object is filled recursively before it is assigned.
                        object value = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                            ? Activator.CreateInstance(ft, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft);
                        Defaults(value, depth + 1);
                        f.SetValue(o, value);
                    }
                }
            }
        }
    }
}
