/*
 * Holds the race table as a ScriptableObject asset, keyed by race id.
 */
using System;
using Turf;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class RaceMasterData : ScriptableObject
    {
        public RaceMasterDictionary races;

        /// <summary>
        /// A concrete subclass gives Unity's serializer a non-generic type to store.
        /// </summary>
        [Serializable]
        public class RaceMasterDictionary : SerializableDictionary<int, RaceParam>
        {
        }
    }
}
