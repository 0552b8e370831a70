using System;
using Drabelor.UserData;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An online race as the lists show it: name, course and start time.
    /// </summary>
    public class OnlineRaceItem : MonoBehaviour
    {
        public enum EntryState { }

        [SerializeField]
        private Text raceName;
        [SerializeField]
        private Text startTime;

        public void SetOnlineRace(OnlineRaceParam race)
        {
            this.raceName.text = race.RaceParam.Name;
            this.startTime.text = race.StartTime.ToString("HH:mm");
        }
    }

    /// <summary>
    /// The race list: gives the race the player picks.
    /// </summary>
    public class OnlineRaceSelectPresenter : MonoBehaviour, IObservable<OnlineRaceParam>
    {
        private readonly ReactiveProperty<OnlineRaceParam> selected = new ReactiveProperty<OnlineRaceParam>(null);

        /// <summary>
        /// The player picks the race.
        /// </summary>
        public void Select(OnlineRaceParam race)
        {
            this.selected.Value = race;
        }

        public IDisposable Subscribe(IObserver<OnlineRaceParam> observer)
        {
            return this.selected.Subscribe(observer);
        }
    }

    /// <summary>
    /// An online horse's details over the screen until it is closed.
    /// </summary>
    public class OnlineHorseDetailPresenter : MonoBehaviour
    {
        [SerializeField]
        private OnlineHorseParametersView view;
        [SerializeField]
        private Button closeButton;

        /// <summary>
        /// Shows the horse; emits once when the details are closed.
        /// </summary>
        public IObservable<Unit> Open(OnlineHorse horse)
        {
            this.gameObject.SetActive(true);
            this.view.Initialize(horse);
            return this.closeButton.OnClickAsObservable().Take(1).Do(_ => this.gameObject.SetActive(false));
        }
    }

    /// <summary>
    /// A dialog that submit or cancel closes; OnSubmit gives the submits.
    /// </summary>
    public class CancelableDialog : PopupAnimation
    {
        [SerializeField]
        private Button submitButton;
        [SerializeField]
        private Button cancelButton;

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
                this.onSubmit.OnNext(Unit.Default);
            });
            this.cancelButton.onClick.AddListener(() => this.PopupAndDown(false));
        }

        public void Open()
        {
            this.PopupAndDown(true);
        }
    }

    /// <summary>
    /// Time left, counting down in game time, as h:mm:ss.
    /// </summary>
    public class CountDownText : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        private TimeSpan remainder;

        public TimeSpan RemainderTime
        {
            set
            {
                this.remainder = value;
                this.show();
            }
        }

        void Update()
        {
            this.remainder -= TimeSpan.FromSeconds(Time.deltaTime);
            this.show();
        }

        private void show()
        {
            var left = this.remainder < TimeSpan.Zero ? TimeSpan.Zero : this.remainder;
            this.text.text = string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }

    /// <summary>
    /// A horse's row in a list, known by the horse's id.
    /// </summary>
    public class HorseListItemView : MonoBehaviour
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// An empty place (枠) in the list of horses entered, numbered.
    /// </summary>
    public class OnlineHorseFrameItem : MonoBehaviour
    {
        [SerializeField]
        private Text number;

        public int Number
        {
            set { this.number.text = value.ToString(); }
        }
    }

    /// <summary>
    /// A user's row: name and level.
    /// </summary>
    public class UserListItemView : MonoBehaviour
    {
        [SerializeField]
        private Text userName;
        [SerializeField]
        private Text level;
        [SerializeField]
        private Button button;

        public void Initialize(Friend user, bool interactable)
        {
            this.userName.text = user.Name;
            this.level.text = "Lv." + user.Level;
            if (this.button != null)
            {
                this.button.interactable = interactable;
            }
        }
    }
}
