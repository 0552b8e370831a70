// Stand-in for the Unity engine (Transform, RectTransform): not Unity's code. A parent/child
// hierarchy with local and world positions and scales; rotation is kept but does not turn
// positions. Moving an object under an inactive parent turns its scripts off, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] private Transform parentValue;
        [NonSerialized] private List<Transform> children = new List<Transform>();

        private Vector3 localPositionValue = Vector3.zero;
        private Vector3 localScaleValue = Vector3.one;
        private Quaternion localRotationValue = Quaternion.identity;

        internal IEnumerable<Transform> Children { get { return this.children; } }

        internal void CopyFrom(Transform other)
        {
            this.localPositionValue = other.localPositionValue;
            this.localScaleValue = other.localScaleValue;
            this.localRotationValue = other.localRotationValue;
        }

        public Transform parent
        {
            get { return this.parentValue; }
            set { this.SetParent(value, true); }
        }

        public Transform root { get { return this.parentValue == null ? this : this.parentValue.root; } }

        public int childCount { get { return this.children.Count; } }

        public Transform GetChild(int index) { return this.children[index]; }

        public IEnumerator GetEnumerator() { return this.children.ToList().GetEnumerator(); }

        public Transform Find(string name)
        {
            // Looks only at direct children by name, while Unity also takes a path such as "a/b"
            // through several levels.
            return this.children.FirstOrDefault(c => c.name == name || c.gameObject.name == name);
        }

        /// <summary>
        /// A root gives 0 here, while Unity gives its index among the scene's roots.
        /// SetSiblingIndex likewise leaves roots in place.
        /// </summary>
        public int GetSiblingIndex() { return this.parentValue == null ? 0 : this.parentValue.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (this.parentValue == null) return;
            this.parentValue.children.Remove(this);
            this.parentValue.children.Insert(Math.Min(Math.Max(index, 0), this.parentValue.children.Count), this);
        }

        public void SetAsLastSibling() { this.SetSiblingIndex(int.MaxValue); }

        public void SetAsFirstSibling() { this.SetSiblingIndex(0); }

        public void SetParent(Transform parent) { this.SetParent(parent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == this.parentValue) return;
            bool wasActive = this.gameObject.activeInHierarchy;
            var worldPosition = this.position;
            var worldScale = this.lossyScale;
            var scene = this.root.gameObject.sceneHandle;
            if (this.parentValue != null) this.parentValue.children.Remove(this);
            this.parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                this.gameObject.sceneHandle = scene;
            }
            if (worldPositionStays)
            {
                // Only position and scale are kept. Local rotation stays as it was, so world
                // rotation changes under a rotated parent, unlike Unity, which keeps it.
                this.position = worldPosition;
                var parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                this.localScaleValue = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            }
            bool isActive = this.gameObject.activeInHierarchy;
            if (GameObject.cloning > 0 || wasActive == isActive) return;
            if (isActive) GameObject.Activate(this.gameObject); else GameObject.Deactivate(this.gameObject);
        }

        internal void DetachFromParent()
        {
            if (this.parentValue != null) this.parentValue.children.Remove(this);
            this.parentValue = null;
        }

        private static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Vector3 localPosition { get { return this.localPositionValue; } set { this.localPositionValue = value; } }

        public Vector3 localScale { get { return this.localScaleValue; } set { this.localScaleValue = value; } }

        public Quaternion localRotation { get { return this.localRotationValue; } set { this.localRotationValue = value; } }

        public Vector3 lossyScale
        {
            get { return this.parentValue == null ? this.localScaleValue : Vector3.Scale(this.parentValue.lossyScale, this.localScaleValue); }
        }

        public Vector3 position
        {
            get { return this.parentValue == null ? this.localPositionValue : this.parentValue.position + Vector3.Scale(this.parentValue.lossyScale, this.localPositionValue); }
            set
            {
                if (this.parentValue == null)
                {
                    this.localPositionValue = value;
                    return;
                }
                var offset = value - this.parentValue.position;
                var scale = this.parentValue.lossyScale;
                this.localPositionValue = new Vector3(Div(offset.x, scale.x), Div(offset.y, scale.y), Div(offset.z, scale.z));
            }
        }

        public Quaternion rotation
        {
            get { return this.parentValue == null ? this.localRotationValue : this.parentValue.rotation * this.localRotationValue; }
            set { this.localRotationValue = this.parentValue == null ? value : Quaternion.Inverse(this.parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } set { this.rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return this.localRotationValue.eulerAngles; } set { this.localRotationValue = Quaternion.Euler(value); } }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(this.localPosition.x, this.localPosition.y); }
            set { this.localPosition = new Vector3(value.x, value.y, this.localPosition.z); }
        }

        public Rect rect
        {
            // Width and height are sizeDelta whatever the anchors. In Unity, stretched anchors add
            // the span between them in the parent to sizeDelta.
            get { return new Rect(-this.pivot.x * this.sizeDelta.x, -this.pivot.y * this.sizeDelta.y, this.sizeDelta.x, this.sizeDelta.y); }
        }

        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            this.sizeDelta = axis == Axis.Horizontal ? new Vector2(size, this.sizeDelta.y) : new Vector2(this.sizeDelta.x, size);
        }

        public enum Axis { Horizontal, Vertical }
    }
}
