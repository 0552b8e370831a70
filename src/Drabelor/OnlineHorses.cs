/*
 * Keeps online horses as id and horse pairs in insertion order. Add appends a pair, Get finds a
 * horse by id, and DecrimentRemainderRaceCount counts down the stored horse's remaining races.
 * Enumeration yields the pairs exactly as they were added.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Drabelor
{
    /// <summary>
    /// The user's online horses by online horse id, in the order they were added.
    /// </summary>
    public class OnlineHorses : IOnlineHorses
    {
        /// <summary>
        /// A list rather than a dictionary, so lookups scan from the start and a repeated id is
        /// stored again; Get then finds the earliest pair with that id.
        /// </summary>
        private readonly List<KeyValuePair<int, OnlineHorse>> horses = new List<KeyValuePair<int, OnlineHorse>>();

        /// <summary>
        /// Add never reads Capacity, so the list can grow past it.
        /// </summary>
        public int Capacity { get; set; }

        public OnlineHorse Get(int onlineHorseId)
        {
            // First throws InvalidOperationException when no pair has the id.
            return this.horses.First(p => p.Key == onlineHorseId).Value;
        }

        public void Add(int onlineHorseId, OnlineHorse h)
        {
            this.horses.Add(new KeyValuePair<int, OnlineHorse>(onlineHorseId, h));
        }

        public void Remove(int onlineHorseId)
        {
            throw new System.NotSupportedException();
        }

        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// One entry fewer left for the horse; gives the count left.
        /// </summary>
        public int DecrimentRemainderRaceCount(int onlineHorseId)
        {
            // The prefix decrement writes the lower count back to the stored horse and returns it,
            // e.g. 3 becomes 2 and 2 is returned; nothing stops it going below zero.
            return --this.Get(onlineHorseId).RemainderRaceCount;
        }

        public bool ContainKey(int key)
        {
            throw new System.NotSupportedException();
        }

        public void Renumber()
        {
            throw new System.NotSupportedException();
        }

        public OnlineHorse this[int index]
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public IEnumerator<KeyValuePair<int, OnlineHorse>> GetEnumerator()
        {
            // This enumerates the list itself, so calling Add during a foreach makes the next step
            // throw InvalidOperationException.
            return this.horses.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
