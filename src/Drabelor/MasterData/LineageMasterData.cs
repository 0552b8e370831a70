/*
 * Holds the lineage table as a ScriptableObject asset, mapping an integer id to a string.
 */
using System;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class LineageMasterData : ScriptableObject
    {
        public LineageMasterDictionary lineages;

        /// <summary>
        /// A concrete subclass gives Unity's serializer a non-generic type to store.
        /// </summary>
        [Serializable]
        public class LineageMasterDictionary : SerializableDictionary<int, string>
        {
        }
    }
}
