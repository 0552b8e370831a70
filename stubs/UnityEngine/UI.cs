// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// not Unity's code. Controls keep their state and events as Unity's do: a Button click runs its
// listeners when interactable, a Toggle in a group turns the others off, and a Text's
// preferredHeight counts its lines, each fontSize * (1 + lineSpacing) high.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { this.listeners.Add(call); }
        public void RemoveListener(UnityAction call) { this.listeners.Remove(call); }
        public void RemoveAllListeners() { this.listeners.Clear(); }
        public void Invoke() { foreach (var l in this.listeners.ToArray()) l(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { this.listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { this.listeners.Remove(call); }
        public void RemoveAllListeners() { this.listeners.Clear(); }
        public void Invoke(T0 arg0) { foreach (var l in this.listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class BaseInputModule : UIBehaviour { }

    public class StandaloneInputModule : BaseInputModule { }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> Systems = new List<EventSystem>();

        public static EventSystem current
        {
            get { return Systems.LastOrDefault(s => s != null && s.isActiveAndEnabled); }
        }

        void OnEnable() { Systems.Add(this); }

        void OnDisable() { Systems.Remove(this); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return this.transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        private string textValue = string.Empty;

        public Font font { get; set; } = new Font();
        public int fontSize { get; set; } = 14;
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;

        public virtual string text
        {
            get { return this.textValue; }
            set { this.textValue = value ?? string.Empty; }
        }

        public float preferredHeight
        {
            get
            {
                var plain = Regex.Replace(this.textValue, "<[^>]*>", string.Empty);
                // Unlike Unity, which measures the laid-out text, this stub strips rich-text tags
                // and multiplies the line count by the Font's fontSize and (1 + lineSpacing); two
                // lines with a font size of 14 and lineSpacing 1 give 2 * 14 * 2 = 56.
                return plain.Split('\n').Length * this.font.fontSize * (1f + this.lineSpacing);
            }
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        public bool IsInteractable()
        {
            if (!this.interactable || !this.isActiveAndEnabled) return false;
            // Every CanvasGroup from this object up to the root is checked here, while Unity stops
            // climbing at a group that ignores parent groups.
            foreach (var group in this.GetComponentsInParentChain<CanvasGroup>())
            {
                if (!group.interactable) return false;
            }
            return true;
        }

        private IEnumerable<T> GetComponentsInParentChain<T>()
        {
            for (var t = this.transform; t != null; t = t.parent)
            {
                foreach (var c in t.gameObject.GetComponents<T>()) yield return c;
            }
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>What a tap does: the listeners run when the button can be pressed.</summary>
        public void OnSubmit()
        {
            // Unity's OnSubmit takes a BaseEventData and also plays the pressed transition; this
            // one takes nothing and only runs the listeners.
            if (this.IsInteractable()) this.onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        private bool isOnValue;
        private ToggleGroup groupValue;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public ToggleGroup group
        {
            get { return this.groupValue; }
            set
            {
                if (this.groupValue != null) this.groupValue.UnregisterToggle(this);
                this.groupValue = value;
                if (value != null)
                {
                    value.RegisterToggle(this);
                    if (this.isOnValue) value.NotifyToggleOn(this);
                }
            }
        }

        public bool isOn
        {
            get { return this.isOnValue; }
            set { this.Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value) { this.Set(value, false); }

        private void Set(bool value, bool notify)
        {
            if (this.isOnValue == value) return;
            if (!value && this.groupValue != null && !this.groupValue.allowSwitchOff && !this.groupValue.ClearingAll && this.groupValue.ActiveToggles().All(t => t == this))
            {
                // The group keeps it on, and the change is still reported, as on.
                if (notify) this.onValueChanged.Invoke(true);
                return;
            }
            this.isOnValue = value;
            if (value && this.groupValue != null) this.groupValue.NotifyToggleOn(this);
            if (notify) this.onValueChanged.Invoke(value);
        }

        /// <summary>What a tap does: an interactable toggle flips (a toggle on in a group that
        /// cannot be switched off stays on, and reports on again).</summary>
        public void OnSubmit()
        {
            if (this.IsInteractable()) this.isOn = !this.isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        private readonly List<Toggle> toggles = new List<Toggle>();
        internal bool ClearingAll;

        public bool allowSwitchOff { get; set; }

        internal void RegisterToggle(Toggle toggle)
        {
            if (!this.toggles.Contains(toggle)) this.toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle) { this.toggles.Remove(toggle); }

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var other in this.toggles.ToArray())
            {
                if (other != toggle && other.isOn)
                {
                    this.ClearingAll = true;
                    try { other.isOn = false; } finally { this.ClearingAll = false; }
                }
            }
        }

        public IEnumerable<Toggle> ActiveToggles() { return this.toggles.Where(t => t.isOn); }

        public bool AnyTogglesOn() { return this.toggles.Any(t => t.isOn); }

        public void SetAllTogglesOff()
        {
            this.ClearingAll = true;
            try
            {
                foreach (var t in this.toggles.ToArray()) t.isOn = false;
            }
            finally
            {
                this.ClearingAll = false;
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public float verticalNormalizedPosition { get; set; } = 1f;
        public float horizontalNormalizedPosition { get; set; }
    }
}
