// Stand-in for the extension methods of Microsoft.Ajax.Utilities (AjaxMin, not served) that the
// code calls: IsNullOrWhiteSpace on a string and DistinctBy on a sequence.
using System;
using System.Collections.Generic;

namespace Microsoft.Ajax.Utilities
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }
    }

    public static class CollectionExtensions
    {
        /// <summary>The first item of each key, in the order of the source.</summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (seen.Add(keySelector(item)))
                    yield return item;
            }
        }
    }
}
