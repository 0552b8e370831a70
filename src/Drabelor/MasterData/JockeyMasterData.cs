/*
 * Holds the jockey table as a ScriptableObject asset, keyed by jockey id.
 */
using System;
using Turf;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class JockeyMasterData : ScriptableObject
    {
        public JockeyMasterDictionary jockeys;

        /// <summary>
        /// A concrete, non-generic subclass gives Unity's serializer a closed type to store.
        /// </summary>
        [Serializable]
        public class JockeyMasterDictionary : SerializableDictionary<int, JockeyParam> { }
    }
}
