/*
 * A keyed store over a private Dictionary. Add throws on a duplicate key, Remove of a missing key
 * does nothing, and Get gives the default for a missing key, so a missing key reads as null for
 * reference values.
 */
using System.Collections.Generic;

namespace UIFramework.Helper
{
    /// <summary>
    /// ICollections backed by a Dictionary.
    /// </summary>
    public class Collections<TKey, TValue> : ICollections<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();

        public void Add(TKey key, TValue value)
        {
            _dictionary.Add(key, value);
        }

        public void Remove(TKey key)
        {
            _dictionary.Remove(key);
        }

        /// <summary>
        /// A missing key gives the default value.
        /// </summary>
        public TValue Get(TKey key)
        {
            TValue value;
            _dictionary.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Gives a new enumerator on each read. Adding to the store while walking it makes the next
        /// step throw.
        /// </summary>
        public Dictionary<TKey, TValue>.Enumerator Enumerator => _dictionary.GetEnumerator();

        public int Count => _dictionary.Count;
    }
}
