// Stand-in for the Unity engine (UnityEngine.Object): not Unity's code. Keeps Unity's rules that
// the game relies on: a destroyed object compares equal to null, Destroy takes effect at the end
// of the frame, and Instantiate clones a GameObject with its children and components, pointing
// references inside the clone into the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId = 1;
        private readonly int instanceId = nextId++;
        internal bool destroyed;

        private string nameValue;

        /// <summary>A component's name is its GameObject's, as in Unity.</summary>
        public string name
        {
            get
            {
                var owner = (this as Component)?.gameObject;
                return owner != null ? owner.name : this.nameValue;
            }
            set
            {
                var owner = (this as Component)?.gameObject;
                if (owner != null) owner.name = value; else this.nameValue = value;
            }
        }

        public Object()
        {
            this.name = this.GetType().Name;
        }

        public int GetInstanceID() { return this.instanceId; }

        public override string ToString() { return this.name + " (" + this.GetType().FullName + ")"; }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && this.destroyed);
        }

        public override int GetHashCode() { return this.instanceId; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            Host.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            obj.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Applies to an object that is not a root by moving its whole root. Unity instead
            // warns and leaves such an object in its scene.
            if (go != null) go.transform.root.gameObject.sceneHandle = SceneManagement.SceneManager.Kept.handle;
        }

        internal virtual void DestroyNow()
        {
            this.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.All.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().Where(c => c != null).ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)CloneObject(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)CloneObject(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)CloneObject(original, parent, instantiateInWorldSpace);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = (T)CloneObject(original, null, false);
            var t = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }

        public static Object Instantiate(Object original) { return CloneObject(original, null, false); }

        private static Object CloneObject(Object original, Transform parent, bool worldStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null)
            {
                // An asset (sprite, texture, scriptable object): a copy of its fields.
                var copy = (Object)original.MemberwiseCloneObject();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            GameObject.cloning++;
            try
            {
                clone = go.CloneHierarchy(map);
                clone.name = go.name + "(Clone)";
                if (parent != null) clone.transform.SetParent(parent, worldStays);
                foreach (var pair in map)
                {
                    if (pair.Key is Component src) CopyFields(src, (Component)pair.Value, map);
                }
            }
            finally
            {
                GameObject.cloning--;
            }
            clone.ActivateClone();
            return original is GameObject ? clone : map[original];
        }

        internal object MemberwiseCloneObject() { return this.MemberwiseClone(); }

        // Copies what Unity would serialize (public and [SerializeField] fields) of scripts, and
        // the whole state of the stand-in's own components, pointing references into the clone.
        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool builtIn = src.GetType().Assembly == typeof(Object).Assembly;
            for (var type = src.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsNotSerialized || field.IsInitOnly && !builtIn) continue;
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (!builtIn && !serialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
                    if (builtIn && typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType))
                    {
                        // Built-in events start empty in the clone, unlike Unity, which copies
                        // persistent listeners such as a Button's onClick.
                        field.SetValue(dst, Activator.CreateInstance(field.FieldType));
                        continue;
                    }
                    field.SetValue(dst, Remap(field.GetValue(src), map, 0));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object obj) return map.TryGetValue(obj, out var mapped) ? mapped : value;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || depth > 8) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Remap(item, map, depth + 1));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsValueType && !(value is IDictionary))
            {
                var copy = Activator.CreateInstance(type, true);
                // Copies every field, including private and [NonSerialized] ones, while Unity
                // carries over only the serialized fields of such a class.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    field.SetValue(copy, Remap(field.GetValue(value), map, depth + 1));
                }
                return copy;
            }
            // Serializable structs also end up here, so Object references inside them still point
            // into the original, while Unity remaps them inside structs.
            return value;
        }
    }
}
