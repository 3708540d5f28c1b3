using System.Collections.Generic;
using UnityEngine;

namespace UIFramework.Helper {
    /// <summary>
    ///     만드는 이유 : Dictionary<int, object[]>의 경우 메모리 초기화 를 0으로 해주는 부분이 있기 때문에,
    /// </summary>
    public interface ICollections<TKey, TValue>
    {
        /// <summary>
        /// The helper exists to avoid the zero-initialization cost of a Dictionary&lt;int,
        /// object[]&gt;.
        /// </summary>
        void Add(TKey key, TValue value);
        void Remove(TKey key);
        TValue Get(TKey key);
        /// <summary>
        /// Exposes the Dictionary enumerator struct directly, so implementations are expected to be
        /// backed by a Dictionary.
        /// </summary>
        Dictionary<TKey,TValue>.Enumerator Enumerator { get; }
        int Count { get; }
    }
}
