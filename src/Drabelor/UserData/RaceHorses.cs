/*
 * Holds the user's race horses in a list plus an index into it. The current horse and its
 * parameters are read through that index, so the index must point inside the list.
 */
using System;
using System.Collections.Generic;

namespace Drabelor.UserData
{
    /// <summary>
    /// The user's race horses and the one being looked at.
    /// </summary>
    public class RaceHorses : IRaceHorses
    {
        public event Action<Horse> OnPreRemoveHorse;

        public List<Horse> Horses { get; } = new List<Horse>();

        public int Count { get { return this.Horses.Count; } }

        public int CurrentIndex { get; set; }

        /// <summary>
        /// Throws when the list is empty or the index is out of range, for example right after
        /// Clear, which resets the index to 0.
        /// </summary>
        public Horse CurrentHorse { get { return this.Horses[this.CurrentIndex]; } }

        /// <summary>
        /// The current horse's parameters; setting replaces them.
        /// </summary>
        public Turf.RaceHorseParam CurrentHorseParam
        {
            get { return this.CurrentHorse.HorseParam; }
            set { this.CurrentHorse.HorseParam = value; }
        }

        public void Add(Horse horse)
        {
            this.Horses.Add(horse);
        }

        public void Clear()
        {
            this.Horses.Clear();
            this.CurrentIndex = 0;
        }

        public void SetCurrentHorse(Horse horse)
        {
            // A horse that is not in the list makes IndexOf return -1, and CurrentHorse then
            // throws.
            this.CurrentIndex = this.Horses.IndexOf(horse);
        }

        public void RemoveCurrent()
        {
            throw new NotSupportedException();
        }

        public void NextWeek()
        {
            throw new NotSupportedException();
        }

        public List<Horse> GetForcedRetirementHorses()
        {
            throw new NotSupportedException();
        }
    }
}
