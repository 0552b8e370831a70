using System.Collections.Generic;
using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// An online horse in a list: its parameters, its number in the list, the entries it has
    /// left and whether it may enter the chosen race.
    /// </summary>
    public class OnlineHorseParametersView : HorseParametersView, IOnlineHorseParametersView
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private Text number;
        [SerializeField]
        private Text remainderEntryCount;
        [SerializeField]
        private GameObject cannotEnter;

        public Button Button
        {
            get { return this.button; }
        }

        public int Number
        {
            set { this.number.text = value.ToString(); }
        }

        public int RemainderEntryCount
        {
            set { this.remainderEntryCount.text = value.ToString(); }
        }

        public bool CanEnter
        {
            set { this.cannotEnter.SetActive(!value); }
        }

        public KeyValuePair<float, float> DistanceRange { get; set; }

        public bool MatchAgeCond { get; set; }

        public bool MatchGenderCond { get; set; }

        public bool MatchUserCond { get; set; }

        public string UserCond { get; set; }

        public bool SelectMarker { get; set; }
    }

    public static class IOnlineHorseParametersViewExtension
    {
        /// <summary>
        /// Shows the online horse and the entries it has left.
        /// </summary>
        public static void Initialize(this IOnlineHorseParametersView view, OnlineHorse horse)
        {
            view.Initialize(horse.HorseParam, new DifferenceHorseParameters());
            view.RemainderEntryCount = horse.RemainderRaceCount;
        }

        /// <summary>
        /// Marks whether the horse meets the race's age and gender conditions, and may enter only
        /// if it meets both.
        /// </summary>
        public static void SetEntryCondition(this IOnlineHorseParametersView view, RaceHorseParam horse, RaceParam race)
        {
            bool age;
            switch (race.AgeCondition)
            {
                case AgeCondition.A2: age = horse.Age == 2; break;
                case AgeCondition.A3: age = horse.Age == 3; break;
                case AgeCondition.Over3: age = horse.Age >= 3; break;
                case AgeCondition.Over4: age = horse.Age >= 4; break;
                default: age = true; break;
            }
            bool gender = race.GenderCondition != GenderCondition.Female || horse.Gender == Gender.Female;
            view.MatchAgeCond = age;
            view.MatchGenderCond = gender;
            view.CanEnter = age && gender;
        }
    }
}
