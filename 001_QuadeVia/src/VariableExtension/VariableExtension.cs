/*
 * Standalone extension helpers for null checks, building exception text, reading method names from
 * stack frames, and string formatting. Of these, only EmptyStringIfNull delegates to another
 * helper (DefaultStringIfNullOrEmpty, with "" as the default).
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace QuadeVia.VariableExtension
{
    public static class VariableExtension
    {
        /// <summary>
        /// Returns true only for null. An empty string, or any other non-null value, returns false.
        /// </summary>
        public static bool IsNullOrEmpty(this object o)
        {
            if (o == null)
            {
                return true;
            }

            return false;
        }

        public static string GetExceptionDetails(this Exception e, params object[] ParamsObject)
        {
            var text = "";

            if (!e.Message.IsNullOrEmpty())
            {
                text += "Exception message:\n" + e.Message + "\n\n";
            }
            if (!e.StackTrace.IsNullOrEmpty())
            {
                text += "StackTrace:\n" + e.StackTrace + "\n\n";
            }
            // Only the message from two levels down (e.InnerException.InnerException) is added.
            // With just one inner exception, nothing from that inner exception appears in the
            // text.
            if (!e.InnerException.IsNullOrEmpty() && !e.InnerException.Message.IsNullOrEmpty() && !e.InnerException.InnerException.IsNullOrEmpty() && !e.InnerException.InnerException.Message.IsNullOrEmpty())
            {
                text += "Inner exception message:\n" + e.InnerException.InnerException.Message + "\n\n";
            }

            return text;
        }

        public static string GetMethodName(this System.Diagnostics.StackTrace value, int position = 0)
        {
            //Get the method invocation data
            string MethodName = "";
            try
            {
                System.Diagnostics.StackFrame StackFrame;
                // GetFrame returns null for a position past the end of the trace. The exception
                // that follows, like any other here, is swallowed, so a failure yields an empty
                // string.
                StackFrame = value.GetFrame(position);
                MethodName = StackFrame.GetMethod().Name;
            }
            catch
            { }

            return MethodName;
        }

        public static string AddSpaceInFrontCapital(this string value)
        {
            // A space goes only between a lowercase letter and the capital after it. For example,
            // "RetailCamModule" becomes "Retail Cam Module", while "IPAddress" is unchanged.
            return Regex.Replace(value, "([a-z])([A-Z])", "$1 $2");
        }

        public static string EmptyStringIfNull(this string value)
        {
            return DefaultStringIfNullOrEmpty(value, "");
        }

        public static string DefaultStringIfNullOrEmpty(this string value, string defVal)
        {
            return String.IsNullOrEmpty(value) ? defVal : value;
        }
    }
}
