/*
 * Sets up the pre-race strategy screen. It initializes the race card and the running-style box,
 * then finds the user's horse and links the style box both ways. Each committed style updates the
 * horse's entry on the card and the horse parameter itself. The tutorial step for the style button
 * is readied once the popup animation settles.
 */
using DG.Tweening;
using Drabelor.UI;
using System;
using System.Linq;
using Turf;
using Turf.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;
using UniRx.Triggers;
using ObservableExtensions;
using LinqUtil;
using TimeSpanExtentions;
using Drabelor.MasterData;
using Drabelor.Server;
using Drabelor.Sound;

namespace Drabelor.UI
{
    public class StrategySelectPresenter : PresenterBase
    {
        const int ReporterNum = 4;

        [SerializeField]
        private RaceCardView raceCard;
        [SerializeField]
        private JockeyInfoView info;
        [SerializeField]
        private RaceParamView raceInfo;
        [SerializeField]
        private RunningStyleBoxView runningStyleBox;
        int userHorseIndex;

        private Turf.RaceHorseParam UserHorse
        {
            get
            {
                return Turf.RaceManager.HorseParams[userHorseIndex];
            }
        }

        void Awake()
        {
            // Both Initialize calls must come before anything subscribes, because UserSelectStyle
            // only exists after runningStyleBox.Initialize.
            raceCard.Initialize();
            runningStyleBox.Initialize();
            raceCard.WriteRaceCard(RaceManager.HorseParams, RaceManager.JockeyParams, RaceManager.Ratings);
            if (RaceManager.HorseParams.Any(h => h.UserHorse))
            {
                // Counts the horses before the first user horse, giving that horse's index in
                // HorseParams.
                userHorseIndex = RaceManager.HorseParams.TakeWhile(h => !h.UserHorse).Count();
                // Subscribing emits the property's initial R3 at once. The assignment to Value
                // below then overwrites the card entry with the horse's own style.
                runningStyleBox.UserSelectStyle.Subscribe(style =>
                {
                    raceCard[userHorseIndex].RunningStyle = style;
                });

                if (info != null)
                {
                    info.Jockey = RaceManager.JockeyParams[userHorseIndex];
                }
                if (raceInfo != null)
                {
                    raceInfo.RaceParam = RaceManager.RaceParam;
                }

                if (runningStyleBox != null)
                {
                    // Recommend is set before Value, so the comment logic already knows the
                    // recommended style. The horse's current style serves as both recommendation
                    // and starting selection.
                    runningStyleBox.Recommend = UserHorse.RunningStyle;
                    runningStyleBox.UserSelectStyle.Value = UserHorse.RunningStyle;
                    // Subscribed after Value is set, so the first emission writes back the same
                    // style the horse already has.
                    runningStyleBox.UserSelectStyle.Subscribe(style => UserHorse.RunningStyle = style);
                }
            }
        }

        void Start()
        {
            if (!TutorialManager.Ends())
            {
                var anim = GetComponent<PopupAnimation>();
                anim.UpdateAsObservable().Where(_ => anim.IsActive && !anim.IsPlaying).Take(1).Subscribe(_ =>
                {
                    TutorialManager.Ready("RunningStyleButton");
                });
            }
        }

        public void ViewRaceCard()
        {
            // Re-syncs the card with the selected style before showing it. With no user horse,
            // each horse keeps its own style.
            if (RaceManager.HorseParams.Any(h => h.UserHorse))
            {
                raceCard[userHorseIndex].RunningStyle = runningStyleBox.UserSelectStyle.Value;
            }
            raceCard.IsActive = true;
        }
    }
}
