using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A keyed group of items, as the video schedule reports build it from a GroupBy.
    /// </summary>
    public class Group<TKey, T>
    {
        public TKey Key { get; set; }
        public IEnumerable<T> Values { get; set; }
    }
}
