/*
 * Holds the word table as a ScriptableObject asset, keyed by integer index.
 */
using System;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class NgWordMasterData : ScriptableObject
    {
        public NgWordMasterDictionary ngWords;

        /// <summary>
        /// A concrete subclass gives Unity's serializer a non-generic type to store.
        /// </summary>
        [Serializable]
        public class NgWordMasterDictionary : SerializableDictionary<int, string>
        {
        }
    }
}
