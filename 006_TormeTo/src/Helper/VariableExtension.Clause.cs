namespace TormeTo.Helper
{
    /// <summary>
    /// RemoveAllClause, which EmailHelper calls to turn an HTML body into plain text: every clause
    /// from an opening mark to the next closing mark ("&lt;" to "&gt;") is cut out with both marks.
    /// An opening mark with no closing mark after it stays.
    /// </summary>
    public static partial class VariableExtension
    {
        public static string RemoveAllClause(this string value, string open, string close)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var result = new System.Text.StringBuilder();
            int position = 0;
            while (position < value.Length)
            {
                int start = value.IndexOf(open, position, System.StringComparison.Ordinal);
                int end = start < 0 ? -1 : value.IndexOf(close, start + open.Length, System.StringComparison.Ordinal);
                if (end < 0)
                {
                    result.Append(value, position, value.Length - position);
                    break;
                }
                result.Append(value, position, start - position);
                position = end + close.Length;
            }
            return result.ToString();
        }
    }
}
