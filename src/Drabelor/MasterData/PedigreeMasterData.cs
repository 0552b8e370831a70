/*
 * Holds the pedigree table as a ScriptableObject asset, mapping pedigree id to PedigreeTable.
 */
using System;
using Turf;
using UnityEngine;
using SerializableCollections;

namespace Drabelor.MasterData
{
    [Serializable]
    public class PedigreeMasterData : ScriptableObject
    {
        public PedigreeMasterDictionary pedigrees;

        /// <summary>
        /// A concrete subclass gives Unity's serializer a non-generic type to store.
        /// </summary>
        [Serializable]
        public class PedigreeMasterDictionary : SerializableDictionary<int, PedigreeTable>
        {
        }
    }
}
