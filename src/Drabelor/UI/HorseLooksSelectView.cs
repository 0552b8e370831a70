using System;
using Turf;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// The tack editor's controls: the id picked for each piece of tack, shown as it changes, the
    /// cancel, submit and random buttons, and the club tack toggle.
    /// </summary>
    public class HorseLooksSelectView : MonoBehaviour, IHorseLooksSelectView
    {
        [SerializeField]
        private Text shadowRollText;
        [SerializeField]
        private Text blinkerText;
        [SerializeField]
        private Text hoodText;
        [SerializeField]
        private Text earMuffText;
        [SerializeField]
        private Text pacifierText;
        [SerializeField]
        private Text cheekText;
        [SerializeField]
        private Text bandageText;
        [SerializeField]
        private Button cancelButton;
        [SerializeField]
        private Button submitButton;
        [SerializeField]
        private Button randomButton;
        [SerializeField]
        private Toggle clubHorseLooks;
        [SerializeField]
        private GameObject initialEntryGuide;

        private readonly ReactiveProperty<int> shadowRoll = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> blinker = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> hood = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> earMuff = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> pacifier = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> cheek = new ReactiveProperty<int>(1);
        private readonly ReactiveProperty<int> bandage = new ReactiveProperty<int>(1);

        public IReactiveProperty<int> ShadowRoll { get { return this.shadowRoll; } }
        public IReactiveProperty<int> Blinker { get { return this.blinker; } }
        public IReactiveProperty<int> Hood { get { return this.hood; } }
        public IReactiveProperty<int> EarMuff { get { return this.earMuff; } }
        public IReactiveProperty<int> Pacifier { get { return this.pacifier; } }
        public IReactiveProperty<int> Cheek { get { return this.cheek; } }
        public IReactiveProperty<int> Bandage { get { return this.bandage; } }

        public IObservable<Unit> OnCancel { get { return this.cancelButton.OnClickAsObservable(); } }
        public IObservable<Unit> OnSubmit { get { return this.submitButton.OnClickAsObservable(); } }
        public IObservable<Unit> OnRandom { get { return this.randomButton.OnClickAsObservable(); } }

        /// <summary>
        /// True from the frame after Start, once the screen has set its first ids.
        /// </summary>
        public bool EndInitialize { get; set; }

        public bool IsInitialEntry
        {
            set { this.initialEntryGuide.SetActive(value); }
        }

        void Start()
        {
            this.shadowRoll.Subscribe(id => this.shadowRollText.text = id.ToString()).AddTo(this);
            this.blinker.Subscribe(id => this.blinkerText.text = id.ToString()).AddTo(this);
            this.hood.Subscribe(id => this.hoodText.text = id.ToString()).AddTo(this);
            this.earMuff.Subscribe(id => this.earMuffText.text = id.ToString()).AddTo(this);
            this.pacifier.Subscribe(id => this.pacifierText.text = id.ToString()).AddTo(this);
            this.cheek.Subscribe(id => this.cheekText.text = id.ToString()).AddTo(this);
            this.bandage.Subscribe(id => this.bandageText.text = id.ToString()).AddTo(this);
            Observable.TimerFrame(1).Subscribe(_ => this.EndInitialize = true).AddTo(this);
        }

        /// <summary>
        /// Shows the club tack toggle (active) set to isOn.
        /// </summary>
        public void ChangeClubHorseLooks(bool active, bool isOn)
        {
            this.clubHorseLooks.gameObject.SetActive(active);
            this.clubHorseLooks.SetIsOnWithoutNotify(isOn);
        }
    }

    /// <summary>
    /// The 3D preview of the horse in its tack, ridden in the owner's silks.
    /// </summary>
    public interface IRacingSilks3dView
    {
        /// <summary>
        /// Zooms in on the bandages (true) or back out (false).
        /// </summary>
        void ZoomBandage(bool zoom);

        void Set(OwnerParam owner, RaceHorseParam horse);
    }
}
