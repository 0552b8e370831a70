/*
 * Lists the player's online horses for an official online race, confirms the tapped horse in a
 * dialog, and on submit checks the entry deadline, remaining tickets and action points before
 * registering. After entry, or on start when a race is already entered, it shows a before-race
 * panel whose texts, button and countdown advance as the paddock, start and end times pass. The
 * horse field is shared: clicks, the detail page, entry and the paddock move all use whichever
 * horse was set last.
 */
using Drabelor;
using Drabelor.UserData;
using VELBEVEX.Network;
using LH.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TimeSpanExtentions;
using Turf.EnumExtensions;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Drabelor.UI
{
    public class OnlineHorseSelectPresenter : PresenterBase
    {
        [SerializeField]
        OnlineRaceItem onlineRace;
        [SerializeField]
        OnlineHorseParametersView horseViewTemplate;
        [SerializeField]
        CancelableDialog entryDialog;
        [SerializeField]
        OnlineHorseParametersView horseViewInDialog;
        [SerializeField]
        ScrollRect horseSelect;
        [SerializeField]
        OnlineRaceSelectPresenter observable;
        [SerializeField]
        OnlineRaceEntryView beforeStartView;
        [SerializeField]
        Button backButton;
        [SerializeField]
        Text entryState;
        [SerializeField]
        Animator pageSwitcher;
        [SerializeField]
        OnlineHorseDetailPresenter detail;
        [SerializeField]
        Button detailButton;

        OnlineHorse horse;

        Dictionary<OnlineHorse, IOnlineHorseParametersView> paramViews = new Dictionary<OnlineHorse, IOnlineHorseParametersView>();

        /// <summary>
        /// Per-phase texts for the before-race panel, each holding the ';'-split parts of one
        /// localized string, indexed by phase in UpdateEntryView.
        /// </summary>
        string[] entryCom;
        string[] entryTitles;
        string[] entryDetails;
        string[] entryButtons;
        string[] entryTimes;

        OnlineRaceParam raceParam { get; set; }

        /// <summary>
        /// Forces official online mode before storing the race, so later readers of raceParam see
        /// those flags, then refreshes the race header and each horse view's entry condition.
        /// </summary>
        public void SetOnlineRace(OnlineRaceParam race)
        {
            race.RaceParam.RaceMode = Turf.RaceMode.OnlineOfficial;
            race.RaceParam.IsOnlineRace = true;
            race.RaceParam.IsOwnersRace = false;
            raceParam = race;
            onlineRace.SetOnlineRace(race);
            foreach (var p in paramViews)
            {
                p.Value.SetEntryCondition(p.Key.HorseParam,race.RaceParam);
            }
        }

        /// <summary>
        /// "A ; B" gives ["A", "B"]; callers read the parts by position, such as [0] for a popup
        /// title and [1] for its message.
        /// </summary>
        static string[] GetText(Enum e) =>
            TextManager.Get(e).Split(';')
            .Select(str => str.Trim())
            .ToArray();

        void OnDisable()
        {
            backButton.onClick.RemoveListener(OnBackClick);
        }

        void OnEnable()
        {
            backButton.onClick.AddListener(OnBackClick);
        }

        /// <summary>
        /// From the before-race panel, back leaves the scene by fading to "OnlineRace" with input
        /// disabled; from the list it only returns the page animator to race selection.
        /// </summary>
        void OnBackClick()
        {
            if(beforeStartView.isActiveAndEnabled)
            {
                DisableInteraction();
                ScreenFader.FadeOut("OnlineRace", null, false);
                return;
            }
            pageSwitcher.SetTrigger("RaceSelect");
        }

        private void Start()
        {
            detailButton.OnClickAsObservableWithTime(.5f)
                .SelectMany(_ => detail.Open(horse))
                .Subscribe(_ =>
                {
                    horseViewInDialog.Initialize(horse);
                    paramViews[horse].Initialize(horse);
                });

            entryCom = GetText(OnlineRaceText.OfficalBeforeRaceComments);
            entryTitles = GetText(OnlineRaceText.BeforeOfficialRaceTitles);
            entryDetails = GetText(OnlineRaceText.BeforeOfficialRaceDetails);
            entryButtons = GetText(OnlineRaceText.BeforeOfficialRaceButtons);
            entryTimes = GetText(OnlineRaceText.BeforeOfficialRaceTime);

            // Only the first submit counts; a failed paddock entry shows and logs the error, then
            // resubscribes, so the next press retries.
            beforeStartView.OnSubmit.Take(1).ContinueWith(_ => OnlineRace.OnlineRaceEnterPaddock())
               .OnErrorRetry((Exception err) => {
                   SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessageOnlyNoPopuped(
                       "エラー", err.Message, () => { });
                   Debug.LogError(err);
               }).Subscribe(_ =>
                {
                    // Row 0 for a home course, else row 1; the column is the weather value minus
                    // one, so weather 1 picks column 0.
                    ScreenFader.FadeOut(
                        Constant.PaddockScenes[this.raceParam.RaceParam.Course.IsHome() ? 0 : 1, (int)raceParam.RaceParam.Weather - 1],
                        null, false);
                });
            print("start online racehorses select!");
            if (OnlineRace.OnlineRaceParam != null)
            {
                SetOnlineRace(OnlineRace.OnlineRaceParam);
                horse = OnlineHorses.Get(OnlineRace.CurrentOnlineHorseId);
                GotoBeforeRace();
            }

            // The deadline is checked before tickets, and each refusal shows its text's first and
            // second parts as popup title and message; only when both pass does entry proceed.
            entryDialog.OnSubmit.Subscribe(_ =>
            {
                if (DateTime.Now >= raceParam.EntryCloseTime)
                {
                    var text = GetText(OnlineRaceText.OfficialClosedEntryDialog);
                    SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessage(text[0], text[1], () => { });
                }
                else if (horse.RemainderRaceCount <= 0)
                {
                    var text = GetText(OnlineRaceText.OfficialLackOfTickets);
                    SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessage(text[0], text[1], () => { });
                }
                else
                {
                    GotoBeforeRaceWithEntry();
                }
            });

            // Built a frame later, after DebugInit emits; the SetOnlineRace call above ran before
            // these views existed, so they get entry conditions only from later SetOnlineRace
            // calls, such as the race select stream below.
            Observable.TimerFrame(1).Subscribe(___ =>
            {
                DebugInit()
                .Select(_ => OnlineHorses.Select(h => h.Value).ToArray())
                .Subscribe(horses => {
                    print(horses.Length);
                    // i gives 1-based numbers in dictionary order. number keeps each horse's own
                    // number for the dialog. A duplicate horse makes ToDictionary throw.
                    int i = 0; paramViews = horses.ToDictionary(h => h, h =>
                   {
                       var view = Instantiate(horseViewTemplate, horseSelect.content, false);
                       var number = i += 1;
                       view.Number = number;
                       view.Initialize(h);
                       this.horse = h;
                       // Records this row's number and horse before the dialog opens, so submit
                       // acts on the clicked horse.
                       view.Button.OnClickAsObservable().Do(_ =>
                       {
                           horseViewInDialog.Number = number;
                           horseViewInDialog.Initialize(h);
                           DisableInteraction();
                           this.horse = h;
                       }).Subscribe(_ => entryDialog.Open());
                       return (IOnlineHorseParametersView)view;
                   });
                    horseViewTemplate.gameObject.SetActive(false);

                    observable.Where(r => r != null).Subscribe(SetOnlineRace).AddTo(this);
               });
            });
        }

        /// <summary>
        /// Submit is enabled only on odd phases; with GotoBeforeRace's times that is phase 1, after
        /// the paddock time and before the start. The countdown shows only when the phase title is
        /// not empty.
        /// </summary>
        void UpdateEntryView(int index, TimeSpan remainderTime)
        {
            print("update entry view " + index);
            var clamped = Mathf.Clamp(index, 0, entryCom.Length);
            beforeStartView.CharaComment = entryCom[clamped];
            beforeStartView.Title = entryTitles[clamped];
            beforeStartView.Text = entryDetails[clamped];
            beforeStartView.ButtonText = entryButtons[clamped];
            beforeStartView.Interactable = index % 2 == 1;
            beforeStartView.RemainderTime = remainderTime;
            beforeStartView.TimeTitle = entryTimes[clamped];
            beforeStartView.EnableCowntDown = !string.IsNullOrEmpty(entryTitles[clamped]);
        }

        /// <summary>
        /// Emits once each time the clock passes the next listed time, polling every interval:
        /// ticks are skipped until now reaches the first time, one is taken, then the rest of the
        /// list recurses. An empty list completes at once; times already past emit on the first
        /// tick.
        /// </summary>
        IObservable<Unit> DateTimer(TimeSpan polling, IEnumerable<DateTime> times)
        {
            return !times.Any()
                ? Observable.Empty<Unit>()
                : Observable.Timer(0f.Seconds(), polling)
                .SkipWhile(_ => DateTime.Now < times.First())
                .Take(1)
                .SelectMany(_ => Observable.Concat(Observable.ReturnUnit(), DateTimer(polling, times.Skip(1))))
                .AsUnitObservable();
        }

        IObservable<Unit> DateTimer(IEnumerable<DateTime> times) => DateTimer(1f.Seconds(), times);
        IObservable<Unit> DateTimer(params DateTime[] times) => DateTimer(1f.Seconds(), times);

        /// <summary>
        /// この画面からレース開始まで用
        /// </summary>
        void GotoBeforeRaceWithEntry()
        {
            // Entry costs 5 action points; without them the shortage flow runs and no request is
            // sent. Tickets, points and the header update only after the request succeeds, and
            // before GotoBeforeRace.
            if (!User.CanUseAP(5)) { LoadShortageAP(); return; }
            this.OnlineRace.OnlineRaceEntry(horse.OnlineHorseId, raceParam, false)
                .DoOnError((System.Exception err) =>
                {
                    SingletonMonoBehaviour<CommonPopup>.Instance.ShowMessage("エラー", err.Message, () => { });
                })
                .Do(_ =>
                {
                    OnlineHorses.DecrimentRemainderRaceCount(horse.OnlineHorseId);
                    User.ConsumeActionPoint(5);
                    Header.UpdateDisplay();
                })
                .Subscribe(_ =>
                {
                    GotoBeforeRace();
                });
        }

        void GotoBeforeRace()
        {
            beforeStartView.Open();
            entryState.text = "登録済";

            DateTime[] times = new[] { DateTime.Now, raceParam.EntryPaddockTime, raceParam.StartTime, raceParam.EndTime };

            print(times.Aggregate("", (s, time) => s + ", " + time));

            // Scan numbers the emissions 1 to 4 as now, paddock, start and end pass; the panel
            // shows phase i - 1 and the time left until times[i % 4], so i = 2 gives phase 1
            // counting down to the start. ThrottleFrame draws only the last of a burst, so times
            // already past collapse into the latest phase.
            DateTimer(times)
                .Scan(0, (i, _) => i + 1)
                .ThrottleFrame(1)
                .Subscribe(i =>
                {
                    UpdateEntryView(i - 1, times[i % times.Length].Subtract(DateTime.Now));
                }).AddTo(this);
        }
    }
}
