using System;
using System.Collections.Generic;

namespace TormeTo.Helper
{
    /// <summary>
    /// Picks values of a series around a position, as the traffic predictions use it.
    /// </summary>
    public class Mathematic
    {
        /// <summary>
        /// Up to span values of data nearest to index: the value at index first, then outward one
        /// step at a time, the later neighbour before the earlier. With skipValue, values equal to
        /// value are passed over.
        /// </summary>
        public List<T> queryNearestData<T>(List<T> data, int index, int span, bool skipValue, long value)
        {
            var result = new List<T>();
            if (data == null || data.Count == 0) return result;
            index = Math.Max(0, Math.Min(index, data.Count - 1));
            for (int step = 0; result.Count < span && (index + step < data.Count || index - step >= 0); step++)
            {
                foreach (int i in step == 0 ? new[] { index } : new[] { index + step, index - step })
                {
                    if (i < 0 || i >= data.Count || result.Count >= span) continue;
                    if (skipValue && Convert.ToInt64(data[i]) == value) continue;
                    result.Add(data[i]);
                }
            }
            return result;
        }
    }
}
