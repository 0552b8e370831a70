/*
 * Wires the two buttons in Awake. Both buttons close the dialog through PopupAndDown(false), and
 * submit also emits on OnSubmit. Open shows the dialog through PopupAndDown(true).
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// A dialog that submit or cancel closes; OnSubmit gives the submits.
    /// </summary>
    public class CancelableDialog : PopupAnimation
    {
        [SerializeField]
        private Button submitButton;
        [SerializeField]
        private Button cancelButton;

        /// <summary>
        /// Never completed, so subscriptions last until their own disposal.
        /// </summary>
        private readonly Subject<Unit> onSubmit = new Subject<Unit>();

        public IObservable<Unit> OnSubmit
        {
            get { return this.onSubmit; }
        }

        void Awake()
        {
            this.submitButton.onClick.AddListener(() =>
            {
                this.PopupAndDown(false);
                // The close call comes first, so OnSubmit subscribers run with the dialog already
                // closing.
                this.onSubmit.OnNext(Unit.Default);
            });
            // Cancel only closes; OnSubmit does not emit.
            this.cancelButton.onClick.AddListener(() => this.PopupAndDown(false));
        }

        public void Open()
        {
            this.PopupAndDown(true);
        }
    }
}
