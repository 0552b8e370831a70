using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A popup that the submit button closes.
    /// </summary>
    public class TextDialog : PopupAnimation
    {
        [SerializeField]
        private Button submitButton;

        private readonly Subject<Unit> onClose = new Subject<Unit>();

        public Button SubmitButton
        {
            get { return this.submitButton; }
        }

        /// <summary>
        /// Emits each time the dialog closes.
        /// </summary>
        public IObservable<Unit> OnClose
        {
            get { return this.onClose; }
        }

        void Awake()
        {
            this.submitButton.onClick.AddListener(this.Close);
        }

        /// <summary>
        /// Opens the dialog; emits once it stands open.
        /// </summary>
        public IObservable<Unit> Open()
        {
            return this.OpenPopup();
        }

        public void Close()
        {
            this.PopupAndDown(false);
            this.onClose.OnNext(Unit.Default);
        }
    }
}
