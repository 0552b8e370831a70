using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A popup with a title, a message and OK and cancel buttons. A button closes the popup and
    /// runs its action.
    /// </summary>
    public class PopupView : PopupAnimation
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text message;
        [SerializeField]
        private Button okButton;
        [SerializeField]
        private Button cancelButton;

        public string Title { set { this.title.text = value; } }

        public string Message { set { this.message.text = value; } }

        public Action OKAction { get; set; }

        public Action CancelAction { get; set; }

        void Awake()
        {
            this.okButton.onClick.AddListener(() => this.close(this.OKAction));
            this.cancelButton.onClick.AddListener(() => this.close(this.CancelAction));
        }

        private void close(Action action)
        {
            this.Close();
            if (action != null)
            {
                action();
            }
        }

        public void SetActiveOkButton(bool active)
        {
            this.okButton.gameObject.SetActive(active);
        }

        public void SetActiveCancelButton(bool active)
        {
            this.cancelButton.gameObject.SetActive(active);
        }

        /// <summary>
        /// Opens the popup; emits once it stands open.
        /// </summary>
        public IObservable<Unit> OpenAsObservable()
        {
            return this.OpenPopup();
        }

        public void Close()
        {
            this.PopupAndDown(false);
        }
    }
}
