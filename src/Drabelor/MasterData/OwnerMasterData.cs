/*
 * Holds the owner table as a ScriptableObject asset, keyed by owner id.
 */
using System;
using Turf;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class OwnerMasterData : ScriptableObject
    {
        public OwnerMasterDictionary owners;

        /// <summary>
        /// A concrete subclass gives Unity's serializer a non-generic type to store.
        /// </summary>
        [Serializable]
        public class OwnerMasterDictionary : SerializableDictionary<int, OwnerParam>
        {
        }
    }
}
