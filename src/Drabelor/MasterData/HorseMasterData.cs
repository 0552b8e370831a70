using System;
using Turf;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class HorseMasterData : ScriptableObject
    {
        public HorseMasterDictionary horses;

        /// <summary>
        /// The concrete subclass gives the serializer a non-generic dictionary type to store.
        /// </summary>
        [Serializable]
        public class HorseMasterDictionary : SerializableDictionary<int, RaceHorseParam>
        {
        }
    }
}
