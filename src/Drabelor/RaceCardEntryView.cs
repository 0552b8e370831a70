/*
 * Fills one row of the race card. Write sends the horse number, the horse and jockey names and the
 * running style to Text fields. The ratings, gender, age, weight and weight change are stored as
 * plain properties that display nothing. Write never sets PopularityRank, Odds or IsFavorite.
 * IsActive shows or hides the whole row.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// One runner on the race card.
    /// </summary>
    public class RaceCardEntryView : MonoBehaviour, IRaceCardEntryView
    {
        [SerializeField]
        private Text horseNumber;
        [SerializeField]
        private Text horseName;
        [SerializeField]
        private Text jockeyName;
        [SerializeField]
        private Text runningStyle;
        [SerializeField]
        private Text popularityRank;

        /// <summary>
        /// The values go out in this order, so a null jockey throws after the number and the horse
        /// name are already on screen. A null horse throws before anything changes.
        /// </summary>
        public void Write(int horseNum, RaceHorseParam horse, JockeyParam jockey, Rating[] ratings)
        {
            this.HorseNumber = horseNum;
            this.HorseName = horse.Name;
            this.JockeyName = jockey.Name;
            this.RunningStyle = horse.RunningStyle;
            // The array itself is stored through IList, so later changes to the caller's array
            // show through Ratings.
            this.Ratings = ratings;
            this.Gender = horse.Gender;
            this.Age = horse.Age;
            this.Weight = horse.Weight;
            this.DiffWeight = horse.DiffWeight;
        }

        public RunningStyle RunningStyle
        {
            // The label comes from the ToStr extension in Turf.EnumExtensions, not from the enum's
            // name.
            set { this.runningStyle.text = value.ToStr(); }
        }

        public int HorseNumber
        {
            set { this.horseNumber.text = value.ToString(); }
        }

        public string HorseName
        {
            set { this.horseName.text = value; }
        }

        public string JockeyName
        {
            set { this.jockeyName.text = value; }
        }

        public int PopularityRank
        {
            // The number is joined to 番人気, e.g. 3 shows as 3番人気.
            set { this.popularityRank.text = value + "番人気"; }
        }

        /// <summary>
        /// Odds is a plain value; no Text shows it.
        /// </summary>
        public float Odds { get; set; }

        public IList<Rating> Ratings { get; set; }

        public Gender Gender { get; set; }

        public int Age { get; set; }

        public int Weight { get; set; }

        public int DiffWeight { get; set; }

        public bool IsFavorite { get; set; }

        public bool IsActive
        {
            // activeSelf reports only this object's own flag, so it can be true while a hidden
            // parent keeps the row off screen.
            get { return this.gameObject.activeSelf; }
            set { this.gameObject.SetActive(value); }
        }
    }
}
