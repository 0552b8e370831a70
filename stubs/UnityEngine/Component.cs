// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): not Unity's code. Script
// messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) are found by name,
// public or not, and called in Unity's order; Start may be a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        internal void Bind(GameObject go)
        {
            this.owner = go;
        }

        public GameObject gameObject { get { return this.owner; } }

        public Transform transform { get { return this.owner.transform; } }

        public string tag { get { return this.owner.tag; } set { this.owner.tag = value; } }

        public T GetComponent<T>() { return this.owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return this.owner.GetComponent(type); }

        public T[] GetComponents<T>() { return this.owner.GetComponents<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return this.owner.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return this.owner.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return this.owner.GetComponentInParent<T>(); }

        public bool CompareTag(string tag) { return this.owner.CompareTag(tag); }

        internal override void DestroyNow()
        {
            if (this.destroyed) return;
            // Destroying the Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform and only logs an error.
            if (this is Transform)
            {
                this.owner.DestroyNow();
                return;
            }
            if (this is MonoBehaviour b) b.OnDestroyed(this.owner.activeInHierarchy);
            this.owner.components.Remove(this);
            this.destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool enabledValue = true;

        public bool enabled
        {
            get { return this.enabledValue; }
            set
            {
                if (this.enabledValue == value) return;
                this.enabledValue = value;
                this.OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged() { }

        public bool isActiveAndEnabled { get { return this.enabledValue && !this.destroyed && this.gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> Messages = new Dictionary<string, MethodInfo>();

        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool enableCalled;

        internal static MethodInfo FindMessage(Type type, string name)
        {
            var key = type.FullName + "::" + name;
            MethodInfo method;
            if (!Messages.TryGetValue(key, out method))
            {
                for (var t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Messages[key] = method;
            }
            return method;
        }

        internal object SendMessageNow(string message)
        {
            var method = FindMessage(this.GetType(), message);
            if (method == null) return null;
            try
            {
                return method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Host.ReportException(e.InnerException);
                return null;
            }
        }

        internal void OnBecameActive()
        {
            if (GameObject.cloning > 0 || this.destroyed) return;
            if (!this.awoken)
            {
                this.awoken = true;
                Host.Register(this);
                this.SendMessageNow("Awake");
            }
            if (this.enabled && !this.enableCalled && this.isActiveAndEnabled)
            {
                this.enableCalled = true;
                this.SendMessageNow("OnEnable");
            }
        }

        internal void OnBecameInactive()
        {
            if (this.enableCalled)
            {
                this.enableCalled = false;
                // Coroutines stop both when the script is disabled and when its object turns
                // inactive, unlike Unity, where setting enabled to false leaves running coroutines
                // alone.
                Host.StopCoroutinesOf(this);
                this.SendMessageNow("OnDisable");
            }
        }

        internal override void OnEnabledChanged()
        {
            if (!this.gameObject.activeInHierarchy) return;
            if (this.enabled) this.OnBecameActive(); else this.OnBecameInactive();
        }

        internal void OnDestroyed(bool wasActive)
        {
            if (this.enableCalled)
            {
                this.enableCalled = false;
                this.SendMessageNow("OnDisable");
            }
            Host.StopCoroutinesOf(this);
            if (this.awoken) this.SendMessageNow("OnDestroy");
            Host.Unregister(this);
        }

        internal void RunStart()
        {
            this.started = true;
            var routine = this.SendMessageNow("Start") as IEnumerator;
            if (routine != null) this.StartCoroutine(routine);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine) { Host.StopCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine) { Host.StopCoroutine(routine); }

        public void StopAllCoroutines() { Host.StopCoroutinesOf(this); }

        public void Invoke(string methodName, float time)
        {
            // The delayed call runs as a coroutine in this stub, so StopAllCoroutines cancels it,
            // unlike Unity, where only CancelInvoke or destruction does.
            this.StartCoroutine(this.InvokeLater(methodName, time));
        }

        private IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            this.SendMessageNow(methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
