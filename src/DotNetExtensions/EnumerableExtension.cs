/*
 * Turns a sequence into a Dictionary whose values are the items themselves, each keyed by a
 * caller-supplied selector.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace DotNetExtensions
{

    /// <summary> IEnumerable向けの拡張メソッド定義 </summary>
    public static class EnumerableExtension
    {
        /// <summary> 辞書クラスをIEnumerable拡張してMapにコンバートします </summary>
        public static Dictionary<TKey, T> Map<T, TKey>(this IEnumerable<T> self, Func<T, TKey> keyMap)
        {
            var dict = new Dictionary<TKey, T>();

            foreach (var item in self)
            {
                // Add throws ArgumentException when two items map to one key, and
                // ArgumentNullException on a null key, so either case stops the build.
                dict.Add(keyMap(item), item);
            }

            return dict;
        }
    }
}
