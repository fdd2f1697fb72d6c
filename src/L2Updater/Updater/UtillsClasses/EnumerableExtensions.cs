/*
 * Removes duplicates from a sequence by a selected key. The first element seen with each key is
 * kept.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace L2Updater.Updater.UtillsClasses
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return DistinctBy(source, keySelector, null);
        }

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (keySelector == null) throw new ArgumentNullException("keySelector");

            // The nested iterator lets the null checks throw at call time. Without it, they would
            // wait until the first enumeration.
            return _();

            IEnumerable<TSource> _()
            {
                // A null comparer makes the HashSet use default equality for TKey.
                var knownKeys = new HashSet<TKey>(comparer);

                foreach (var element in source)
                {
                    if (knownKeys.Add(keySelector(element)))
                    {
                        yield return element;
                    }
                }
            }
        }
    }
}
