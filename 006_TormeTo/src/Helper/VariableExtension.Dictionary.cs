using System;
using System.Collections.Generic;

namespace TormeTo.Helper
{
public static partial class VariableExtension
{
    /// <summary>
    /// Runs the action on each key and value of the dictionary, in its order.
    /// </summary>
    public static void ForEach<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Action<TKey, TValue> action)
    {
        foreach (var pair in dictionary)
            action(pair.Key, pair.Value);
    }
}
}
