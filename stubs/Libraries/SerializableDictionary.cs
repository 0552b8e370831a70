// Stand-in for the SerializableCollections library (not its code): a dictionary that the
// engine's serializer can store. Here it is a plain Dictionary, stored as a JSON object whose
// property names are the keys.
using System;
using System.Collections.Generic;

namespace SerializableCollections
{
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
