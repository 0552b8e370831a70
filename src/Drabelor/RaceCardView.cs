/*
 * Renders a race card. RaceCardView clones a hidden entry template once per runner, fills each
 * clone through IRaceCardEntryView and ranks popularity from the summed ratings. It exposes the
 * clones as a read-only IList: only the indexer getter, Count, IsReadOnly and enumeration work,
 * and the other members throw NotSupportedException. Initialize hides the template, so call it
 * before writing, or the template stays visible.
 */
#pragma warning disable 1591

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LC.Drabelor.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using Turf;
using TMPro;
using Random = UnityEngine.Random;

namespace Drabelor
{
    /// <summary>
    /// Every member except IsActive is write-only, so values can't be read back through this
    /// interface.
    /// </summary>
    public interface IRaceCardEntryView
    {
        void Write(int horseNum, RaceHorseParam horse, JockeyParam jockey, Rating[] ratings);
        RunningStyle RunningStyle { set; }
        int HorseNumber { set; }
        string HorseName { set; }
        string JockeyName { set; }
        float Odds { set; }
        int PopularityRank { set; }
        IList<Rating> Ratings { set; }
        Gender Gender { set; }
        int Age { set; }
        int Weight { set; }
        int DiffWeight { set; }
        bool IsFavorite { set; }
        bool IsActive { get; set; }
    }


    public interface IRaceCardView : IList<IRaceCardEntryView>
    {
        bool IsActive { get; set; }
        void Initialize();
        void WriteRaceCard(IList<RaceHorseParam> horses, IList<JockeyParam> jockeies, Rating[][] ratings);
    }

    /// <summary>
    /// 出馬表: one entry per runner, cloned from the template.
    /// </summary>
    public class RaceCardView : MonoBehaviour, IRaceCardView
    {
        [SerializeField]
        private RaceCardEntryView entryTemplate;

        /// <summary>
        /// Only WriteRaceCard fills this list. Each call appends new clones, and nothing here
        /// removes earlier ones.
        /// </summary>
        private readonly List<IRaceCardEntryView> entries = new List<IRaceCardEntryView>();

        public bool IsActive
        {
            get { return this.gameObject.activeSelf; }
            set { this.gameObject.SetActive(value); }
        }

        public void Initialize()
        {
            // Hiding the template keeps it off screen; each clone is switched on as it is made.
            this.entryTemplate.gameObject.SetActive(false);
        }

        /// <summary>
        /// Writes one entry per horse in horse-number order; the popularity order follows the
        /// reporters' marks, a lower sum being more popular.
        /// </summary>
        public void WriteRaceCard(IList<RaceHorseParam> horses, IList<JockeyParam> jockeies, Rating[][] ratings)
        {
            // Orders horse indices by the int sum of each horse's ratings, breaking ties by index.
            // For example, sums 5, 3, 3 give the order 1, 2, 0, so horse 1 is most popular.
            // ratings and jockeies need at least horses.Count elements.
            var popularity = Enumerable.Range(0, horses.Count).OrderBy(i => ratings[i].Sum(r => (int)r)).ThenBy(i => i).ToList();
            for (int i = 0; i < horses.Count; i++)
            {
                // Places each clone under the template's parent without keeping its world
                // position. The clone starts inactive, like the template, so the next line enables
                // it.
                var entry = Instantiate(this.entryTemplate, this.entryTemplate.transform.parent, false);
                entry.gameObject.SetActive(true);
                // The horse number is i + 1, so the input order decides the numbering.
                entry.Write(i + 1, horses[i], jockeies[i], ratings[i]);
                // IndexOf gives the horse's place in the popularity order, so in the example above
                // horse 0 gets rank 3.
                entry.PopularityRank = popularity.IndexOf(i) + 1;
                // Exactly one horse is marked favourite. With no horses the loop never runs, so
                // popularity[0] is never read.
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

        /// <summary>
        /// Returns true, which matches the mutating members below, all of which throw.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        public IEnumerator<IRaceCardEntryView> GetEnumerator()
        {
            return this.entries.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one over the same list.
        /// </summary>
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

        /// <summary>
        /// Because Contains and CopyTo also throw, LINQ Contains, ToList and ToArray fail on this
        /// view; read it with foreach or the indexer instead.
        /// </summary>
        public void CopyTo(IRaceCardEntryView[] array, int arrayIndex)
        {
            throw new System.NotSupportedException();
        }

        public bool Remove(IRaceCardEntryView item)
        {
            throw new System.NotSupportedException();
        }
    }
}
