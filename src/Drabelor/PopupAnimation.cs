using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

namespace Drabelor
{
    /// <summary>
    /// Pops its object open (scale 0 to 1) whenever it is shown, and shrinks it away before
    /// hiding it. IsActive holds from the opening until the closing starts; IsPlaying while
    /// either runs.
    /// </summary>
    public class PopupAnimation : MonoBehaviour
    {
        [SerializeField]
        private float duration = 0.2f;

        private AsyncSubject<Unit> opened = new AsyncSubject<Unit>();

        // The running opening or closing, stopped when the other starts, so a closing cut short
        // by a new opening does not hide the popup.
        private Tween tween;

        public bool IsActive { get; private set; }

        public bool IsPlaying { get; private set; }

        void OnEnable()
        {
            this.IsActive = true;
            this.IsPlaying = true;
            var opening = this.opened;
            this.transform.localScale = Vector3.zero;
            this.tween?.Kill();
            this.tween = this.transform.DOScale(1f, this.duration).OnComplete(() =>
            {
                this.IsPlaying = false;
                opening.OnNext(Unit.Default);
                opening.OnCompleted();
            });
        }

        /// <summary>
        /// Opens (true) or closes (false) the popup.
        /// </summary>
        public void PopupAndDown(bool isOpen)
        {
            if (isOpen)
            {
                this.opened = new AsyncSubject<Unit>();
                if (this.gameObject.activeSelf)
                {
                    this.OnEnable();
                }
                this.gameObject.SetActive(true);
                return;
            }
            if (!this.IsActive)
            {
                return;
            }
            this.IsActive = false;
            this.IsPlaying = true;
            this.tween?.Kill();
            this.tween = this.transform.DOScale(0f, this.duration).OnComplete(() =>
            {
                this.IsPlaying = false;
                this.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Opens the popup; emits once it stands open.
        /// </summary>
        protected IObservable<Unit> OpenPopup()
        {
            this.PopupAndDown(true);
            return this.opened;
        }
    }
}
