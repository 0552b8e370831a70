// Stand-in for the Unity engine (GameObject): not Unity's code. Components, the transform
// hierarchy, active state through the hierarchy, and Awake/OnEnable/OnDisable in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;
        internal int sceneHandle;

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is taken as a tag in this stub, unlike Unity, which throws when a tag is set
        /// that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer in this stub, unlike Unity, which accepts only layers 0 to
        /// 31.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            this.sceneHandle = SceneManager.CreationScene.handle;
            All.Add(this);
            var transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            this.transform = (Transform)this.Attach(transformType);
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                this.AddComponent(type);
            }
        }

        public Scene scene { get { return SceneManager.SceneOf(this.transform.root.gameObject.sceneHandle); } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return this.activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return !this.destroyed && this.activeSelfValue && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (this.activeSelfValue == value) return;
            bool parentActive = this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy;
            this.activeSelfValue = value;
            if (!parentActive || this.destroyed) return;
            if (value) Activate(this); else Deactivate(this);
        }

        // Awake and OnEnable run per script, parents before children, as the hierarchy turns on.
        internal static void Activate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy) return;
                behaviour.OnBecameActive();
            }
            foreach (var child in go.transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.OnBecameInactive();
            }
            foreach (var child in go.transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.Bind(this);
            if (component is Transform t)
            {
                var old = this.transform;
                this.transform = t;
                if (old != null)
                {
                    t.CopyFrom(old);
                    this.components.Remove(old);
                }
                this.components.Insert(0, t);
            }
            else
            {
                this.components.Add(component);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = this.Attach(type);
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var needed in require.Types)
                {
                    if (needed != null && this.GetComponent(needed) == null) this.AddComponent(needed);
                }
            }
            if (component is MonoBehaviour behaviour && this.activeInHierarchy) behaviour.OnBecameActive();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in this.components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return this.components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T[] GetComponents<T>() { return this.components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return this.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            this.Collect(result, includeInactive);
            return result.ToArray();
        }

        private void Collect<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !this.activeInHierarchy) return;
            result.AddRange(this.GetComponents<T>());
            foreach (var child in this.transform.Children) child.gameObject.Collect(result, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = this.transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            // Only an exact name match is looked for, unlike Unity, which also accepts a
            // slash-separated path through the hierarchy.
            return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal override void DestroyNow()
        {
            if (this.destroyed) return;
            foreach (var child in this.transform.Children.ToArray()) child.gameObject.DestroyNow();
            bool wasActive = this.activeInHierarchy;
            foreach (var c in this.components.ToArray())
            {
                if (c is MonoBehaviour b) b.OnDestroyed(wasActive);
                c.destroyed = true;
            }
            this.transform.DetachFromParent();
            this.destroyed = true;
            All.Remove(this);
        }

        internal static int cloning;

        internal GameObject CloneHierarchy(Dictionary<Object, Object> map)
        {
            cloning++;
            try { return this.CloneTree(map); } finally { cloning--; }
        }

        private GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(this.name, new Type[0]);
            clone.activeSelfValue = this.activeSelfValue;
            clone.tag = this.tag;
            clone.layer = this.layer;
            map[this] = clone;
            foreach (var c in this.components)
            {
                var copy = c is Transform ? clone.Attach(c.GetType()) : clone.AttachInactive(c.GetType());
                map[c] = copy;
            }
            foreach (var child in this.transform.Children)
            {
                var childClone = child.gameObject.CloneTree(map);
                childClone.transform.SetParent(clone.transform, false);
            }
            return clone;
        }

        private Component AttachInactive(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.Bind(this);
            this.components.Add(component);
            return component;
        }

        internal void ActivateClone()
        {
            if (this.activeInHierarchy) Activate(this);
        }
    }
}
