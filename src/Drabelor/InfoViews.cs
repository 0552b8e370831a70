#pragma warning disable 1591

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// 出馬表: one entry per runner, cloned from the template.
    /// </summary>
    public class RaceCardView : MonoBehaviour, IRaceCardView
    {
        [SerializeField]
        private RaceCardEntryView entryTemplate;

        private readonly List<IRaceCardEntryView> entries = new List<IRaceCardEntryView>();

        public bool IsActive
        {
            get { return this.gameObject.activeSelf; }
            set { this.gameObject.SetActive(value); }
        }

        public void Initialize()
        {
            this.entryTemplate.gameObject.SetActive(false);
        }

        /// <summary>
        /// Writes one entry per horse in horse-number order; the popularity order follows the
        /// reporters' marks, a lower sum being more popular.
        /// </summary>
        public void WriteRaceCard(IList<RaceHorseParam> horses, IList<JockeyParam> jockeies, Rating[][] ratings)
        {
            var popularity = Enumerable.Range(0, horses.Count).OrderBy(i => ratings[i].Sum(r => (int)r)).ThenBy(i => i).ToList();
            for (int i = 0; i < horses.Count; i++)
            {
                var entry = Instantiate(this.entryTemplate, this.entryTemplate.transform.parent, false);
                entry.gameObject.SetActive(true);
                entry.Write(i + 1, horses[i], jockeies[i], ratings[i]);
                entry.PopularityRank = popularity.IndexOf(i) + 1;
                entry.IsFavorite = popularity[0] == i;
                this.entries.Add(entry);
            }
        }

        public IRaceCardEntryView this[int index]
        {
            get { return this.entries[index]; }
            set { throw new System.NotSupportedException(); }
        }

        public int Count
        {
            get { return this.entries.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public IEnumerator<IRaceCardEntryView> GetEnumerator()
        {
            return this.entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int IndexOf(IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }

        public void Insert(int index, IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new System.NotSupportedException();
        }

        public void Add(IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }

        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        public bool Contains(IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }

        public void CopyTo(IRaceCardEntryView[] array, int arrayIndex)
        {
            throw new System.NotSupportedException();
        }

        public bool Remove(IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }
    }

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

        public void Write(int horseNum, RaceHorseParam horse, JockeyParam jockey, Rating[] ratings)
        {
            this.HorseNumber = horseNum;
            this.HorseName = horse.Name;
            this.JockeyName = jockey.Name;
            this.RunningStyle = horse.RunningStyle;
            this.Ratings = ratings;
            this.Gender = horse.Gender;
            this.Age = horse.Age;
            this.Weight = horse.Weight;
            this.DiffWeight = horse.DiffWeight;
        }

        public RunningStyle RunningStyle
        {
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
            set { this.popularityRank.text = value + "番人気"; }
        }

        public float Odds { get; set; }

        public IList<Rating> Ratings { get; set; }

        public Gender Gender { get; set; }

        public int Age { get; set; }

        public int Weight { get; set; }

        public int DiffWeight { get; set; }

        public bool IsFavorite { get; set; }

        public bool IsActive
        {
            get { return this.gameObject.activeSelf; }
            set { this.gameObject.SetActive(value); }
        }
    }

    /// <summary>
    /// 騎手: name and rank.
    /// </summary>
    public class JockeyInfoView : MonoBehaviour, IJockeyInfoView
    {
        [SerializeField]
        private Text jockeyName;
        [SerializeField]
        private Text rank;

        public JockeyParam Jockey
        {
            set
            {
                this.jockeyName.text = value.Name;
                this.rank.text = value.Rank.ToString();
            }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }

    /// <summary>
    /// 競走馬: number and name.
    /// </summary>
    public class HorseInfoView : MonoBehaviour, IHorseInfoView
    {
        [SerializeField]
        private Text horseNumber;
        [SerializeField]
        private Text horseName;

        public RaceHorseParam Horse
        {
            set { this.horseName.text = value.Name; }
        }

        public int HorseNumber
        {
            set { this.horseNumber.text = value.ToString(); }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }

    /// <summary>
    /// レース: name, course and distance.
    /// </summary>
    public class RaceParamView : MonoBehaviour, IRaceParamView
    {
        [SerializeField]
        private Text raceName;
        [SerializeField]
        private Text course;

        public RaceParam RaceParam
        {
            set
            {
                this.raceName.text = value.Name;
                this.course.text = value.Course + " " + (value.Ground == Ground.Turf ? "芝" : "ダート") + value.Distance + "m";
            }
        }

        public GameObject GameObject
        {
            get { return this.gameObject; }
        }
    }
}
