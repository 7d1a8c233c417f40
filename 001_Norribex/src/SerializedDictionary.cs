/*
 * Keeps a Dictionary's entries across Unity serialization: OnBeforeSerialize copies them into the
 * two serialized lists, and OnAfterDeserialize clears the dictionary and refills it pair by pair
 * from those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Norribex
{
    /// <summary>
    /// A dictionary that Unity can serialize: keys and values are kept as two parallel lists.
    /// </summary>
    [Serializable]
    public class SerializedDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
    {
        [SerializeField]
        List<TKey> _keys = new List<TKey>();

        [SerializeField]
        List<TValue> _values = new List<TValue>();

        public SerializedDictionary()
        {
        }

        public SerializedDictionary(List<TKey> keys, List<TValue> values)
        {
            _keys   = keys;
            _values = values;
            OnAfterDeserialize();
        }

        public void OnBeforeSerialize()
        {
            _keys   = Keys.ToList();
            _values = Values.ToList();
        }

        public void OnAfterDeserialize()
        {
            Clear();
            for (var i = 0; i < _keys.Count; ++i)
            {
                // Assigning by index lets a duplicate key keep its last value, and a _values list
                // shorter than _keys makes this read throw.
                this[_keys[i]] = _values[i];
            }
        }
    }
}
