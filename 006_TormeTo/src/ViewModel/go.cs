using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A pair of values handed back to the page as JSON (Item1, Item2).
    /// </summary>
    public class go<T1, T2> : Tuple<T1, T2>
    {
        public go(T1 item1, T2 item2) : base(item1, item2)
        {
        }
    }
}
