/*
 * Static extension methods in this class cover enum names and descriptions, string null and blank
 * handling, JSON conversion, exception text, reflection-based property access, date formatting,
 * and aggregates that return zero or a default when a sequence is null or empty. None of them keep
 * state, so they can be called in any order. Several helpers copy an object by serialising it with
 * Utility.ConvertModelToString and reading it back with Utility.ReadJson, so only what survives
 * that JSON round trip is visible to them. The Max, Min and Average overloads all follow one
 * pattern: check for null or empty first, then call the LINQ aggregate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.ViewModel;

namespace TormeTo.Helper
{
public static partial class VariableExtension
{
    #region Enum
    /// <summary>
    /// Enum.GetName returns null when the value matches no declared member, for example a cast
    /// number or a combination of flags.
    /// </summary>
    public static string GetEnumName(this Enum enumProp)
    {
       return Enum.GetName(enumProp.GetType(), enumProp);
    }

    /// <summary>
    /// Returns the text of the member's DescriptionAttribute, or the member name when it has none.
    /// </summary>
    public static string GetEnumDescription(this Enum value)
    {

        // Looks up the enum field whose name equals ToString(). A combined flags value prints as
        // "A, B", and an undeclared number prints as digits, so neither has a matching field.
        System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());

        // When no field matches, the plain ToString text is returned so the caller still gets
        // readable output instead of an exception.
        if (fi == null)
            return value.ToString();

        // Only attributes declared directly on the field are read. If several are present, the
        // first one wins.
        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

        if (attributes != null && attributes.Length > 0)

            return attributes[0].Description;

        else

            return value.ToString();

    }




    /// <summary>
    /// Enum.Parse is case-sensitive here. It also accepts numeric strings and comma-separated
    /// member lists, and it throws for names it cannot match.
    /// </summary>
    public static T ParseToEnum<T>(this string enumName)
    {
        return (T)Enum.Parse(typeof(T), enumName);
    }

    /// <summary>
    /// Enum.GetNames throws ArgumentException when the given type is not an enum.
    /// </summary>
    public static IEnumerable<string> GetAllEnumNames(this Type enumType)
    {
       return Enum.GetNames(enumType);
    }

    #endregion

    #region String

    /// <summary>
    /// Whitespace-only strings count as empty here, because the check goes through
    /// IsNullOrWhiteSpace: "   " gives true.
    /// </summary>
    public static bool IsNullOrEmpty(this string value)
    {

        return string.IsNullOrWhiteSpace(value);
    }

    /// <summary>
    /// Removes the Utility.Root() prefix from a file path, turns backslashes into forward slashes,
    /// and appends the result to the project URL. If Root() returned "C:\site\", then
    /// "C:\site\img\a.png" becomes the project URL followed by "img/a.png".
    /// </summary>
    public static string ConvertToHttpFilePath(this string value)
    {
        return Utility.GetProjectURL() + value.Replace(Utility.Root(),"").Replace("\\","/");
    }

    /// <summary>
    /// For string receivers this overload is picked over the object one. Both just compare with
    /// null.
    /// </summary>
    public static bool IsNull(this string value)
    {
        return value == null;
    }

    public static bool IsNotNullOrEmpty(this string value)
    {
        return !IsNullOrEmpty(value);
    }

    /// <summary>
    /// Turns null into "" and passes every other string through unchanged.
    /// </summary>
    public static string EmptyStringIfNull(this string value)
    {

        return value.DefaultValueIfNull("");
    }

    public static string DefaultValueIfNull(this string value,string defaultValue)
    {
        return value ?? defaultValue;
    }

    /// <summary>
    /// Only null and the exact empty string are replaced. A whitespace string such as "  " is
    /// returned as is, unlike the check made by IsNullOrEmpty.
    /// </summary>
    public static string DefaultValueIfEmptyOrNull(this string value, string defaultValue)
    {
       string val = value.DefaultValueIfNull("");
        // By this point val is never null, so the comparison with "" is enough. A non-empty input
        // returns the original value.
        val = val == "" ? defaultValue : value;
        return val;
    }

    /// <summary>
    /// Inserts a space only at a lowercase-to-uppercase boundary. "OrderDate" becomes "Order Date",
    /// while "MyHTMLPage" becomes "My HTMLPage" because the runs of capitals are left together.
    /// </summary>
    public static string AddSpaceInFrontCapital(this string value)
    {
        return System.Text.RegularExpressions.Regex.Replace(value, "([a-z])([A-Z])", "$1 $2");
    }

    /// <summary>
    /// Wraps a non-empty value with optional prefix and suffix text, treating a null prefix or
    /// suffix as "". Example: "5" with "(" and ")" gives "(5)". Null or "" is returned unchanged
    /// with nothing added.
    /// </summary>
    public static string AddStringIfNotNull(this string value, string frontVal = null, string backVal = null)
    {  
        return string.IsNullOrEmpty(value) ? value : EmptyStringIfNull(frontVal) + value + EmptyStringIfNull(backVal);
    }

    /// <summary>
    /// Builds an MVC JsonResult that GET requests may read, and raises the serializer length limit
    /// to int.MaxValue so large payloads are not cut off by the default limit.
    /// </summary>
    public static JsonResult ToJsonResult(this object o)
    {
        JsonResult jsonResult = new JsonResult
        {
            Data = o,
            JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            MaxJsonLength = int.MaxValue
        };

        return jsonResult;
    }

    /// <summary>
    /// Passes the object straight to Utility.ReparseToClass for conversion into T.
    /// </summary>
    public static T ReparseToClass<T>(this object obj)
    {
        return Utility.ReparseToClass<T>(obj);
    }
    /// <summary>
    /// A null object gives "" rather than the JSON literal null. Any other object is serialised by
    /// Utility.ConvertModelToString.
    /// </summary>
    public static string Serialize(this object o,bool HideNull=false)
    {
  
            if (o != null)
            { 
                string json =   Utility.ConvertModelToString(o);

                return json;
            }
            else
            return "";
      
    }

    /// <summary>
    /// Null or "" input gives default(T) without calling Newtonsoft. Whitespace-only text still
    /// goes to JsonConvert.DeserializeObject.
    /// </summary>
    public static T Deserialize<T>(this string s)
    {
        if (string.IsNullOrEmpty(s))
            return default(T);
        else
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(s);
    }

    /// <summary>
    /// Builds readable text from the exception's message, its stack trace and up to two levels of
    /// inner-exception messages. Each section has a heading and ends with a blank line, and
    /// sections with blank text are left out.
    /// </summary>
    public static string GetExceptionDetails(this Exception e, params object[] ParamsObject)
    {
        string error = "";
        if (!e.Message.IsNullOrEmpty())
        {
            error = error + "Exception message:\n" + e.Message + "\n\n";
        }

        if (!e.StackTrace.IsNullOrEmpty())
        {

            error = error + "StackTrace:\n" + e.StackTrace + "\n\n";

        }

        // The object overload of IsNull is used here, so a missing inner exception is checked
        // before its Message is read.
        if (!e.InnerException.IsNull() && !e.InnerException.Message.IsNullOrEmpty())
        {
            error = error + "Inner exception message:\n" + e.InnerException.Message + "\n\n";
        }


        // The nested message is added only when the first inner exception also has a non-blank
        // message. Exceptions deeper than two levels are not included.
        if (!e.InnerException.IsNull() && !e.InnerException.Message.IsNullOrEmpty() && !e.InnerException.InnerException.IsNull() && !e.InnerException.InnerException.Message.IsNullOrEmpty())
        {
            error = error + "Nested Inner exception message:\n" + e.InnerException.InnerException.Message + "\n\n";
        }
        return error;

    }

    /// <summary>
    /// Hands the exception and extra parameters to Utility.WriteExceptionLog and returns the
    /// ResponseVM it produces.
    /// </summary>
    public static ResponseVM WriteExceptionLog(this Exception e, params object[] ParamsObject)
    {
        return Utility.WriteExceptionLog(e,ParamsObject);
    }

    /// <summary>
    /// Reads the name of the method at the given frame index. For a StackTrace created in the
    /// calling method, index 0 is that caller.
    /// </summary>
    public static string GetMethodName(this System.Diagnostics.StackTrace value,int position = 0)
    {
        string methodName = "";
        try
        {
            System.Diagnostics.StackFrame frame = value.GetFrame(position);


            // GetFrame returns null for an index outside the trace. The empty catch turns the
            // resulting exception into an empty name instead of letting it escape.
            methodName = frame.GetMethod().Name;
        }
        catch
        {
        }

        return methodName;
    }


    /// <summary>
    /// Formats as a zero-padded, 24-hour year-month-day hour:minute:second string, so values in
    /// this form sort correctly as text.
    /// </summary>
    public static string ToDefaultString(this DateTime dateTimeToConvert)
    {
        var dateTimeString = dateTimeToConvert.ToString("yyyy-MM-dd HH:mm:ss");
        return dateTimeString;
    }

    /// <summary>
    /// Keeps only the zero-padded year-month-day part and drops the time.
    /// </summary>
    public static string ToShortString(this DateTime dateTimeToConvert)
    {
        var dateTimeString = dateTimeToConvert.ToString("yyyy-MM-dd");
        return dateTimeString;
    }


    /// <summary>
    /// Moves the date to the chosen weekday, counting in a Sunday-first week, then shifts by whole
    /// weeks: WhichWeek 1 means next week and -1 the week before. The time of day is kept.
    /// </summary>
    public static DateTime GetDayOfGivenWeek(this DateTime dateTime, DayOfWeek dayOfWeek = DayOfWeek.Monday, int WhichWeek = 0)
    {
        // DayOfWeek runs from Sunday = 0 to Saturday = 6. For a Wednesday (3) and Monday (1) with
        // WhichWeek 0, diff = 0 + 1 - 3 = -2, which gives the Monday two days earlier. For a
        // Sunday (0) the same call gives +1, the following day.
        int diff = (7 * WhichWeek) + dayOfWeek - dateTime.DayOfWeek;

        return dateTime.AddDays(diff);
    }

    public static string ReturnOnlyDomain(this string value)
    {
        // A null input is treated as "", and Split always returns at least one element, so index 0
        // is always present.
        value = (value ?? "").Replace("http://", "").Replace("https://", "").Split('/')[0];

        return value;
    }

    /// <summary>
    /// Lets callers enumerate a possibly-null sequence. Null yields nothing. Because this is an
    /// iterator, the null check runs only when enumeration starts.
    /// </summary>
    public static IEnumerable<T> Safe<T>(this IEnumerable<T> source)
    {
        if (source == null)
        {
            yield break;
        }

        foreach (var item in source)
        {
            yield return item;
        }
    }
    #endregion

    #region Object
    /// <summary>
    /// Used on any reference, including exceptions in GetExceptionDetails. A boxed value type is
    /// never null.
    /// </summary>
    public static bool IsNull(this object o)
    {
        return o == null;
    }

    /// <summary>
    /// True only when the object's own generic type definition is List&lt;&gt;, so arrays and
    /// non-generic IList types give false.
    /// </summary>
    public static bool IsList(this Object o)
    {
        if (o == null) return false;
        return o is IList &&
               o.GetType().IsGenericType &&
               o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>));
    }

    /// <summary>
    /// Same test as IsList, applied to IDictionary and the Dictionary&lt;,&gt; definition.
    /// </summary>
    public static bool IsDictionary(this Object o)
    {
        if (o == null) return false;
        return o is IDictionary &&
               o.GetType().IsGenericType &&
               o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(Dictionary<,>));
    }

   
    /// <summary>
    /// Copies the object into a string-keyed dictionary through a JSON round trip, then converts
    /// the named entry to T. Any failure sets value to default(T) and returns false: a missing key,
    /// a null entry for a value type, or a non-convertible value.
    /// </summary>
    public static bool TryGetValueOfProperty<T>(this object item,string propertyName,out T value)
    {
        try
        {
            //cast object to dictionary
            var dict = Utility.ReadJson<Dictionary<string, object>>(Utility.ConvertModelToString(item));

            // Convert.ChangeType requires an IConvertible value, so nested objects or arrays from
            // the JSON cannot be converted this way and end up in the catch.
            value = (T)Convert.ChangeType(dict[propertyName], typeof(T));
            return true;
        }
        catch
        {
            value = default(T);
            return false;
        }
    }

    /// <summary>
    /// Same lookup as TryGetValueOfProperty, but failures simply give default(T). A stored value
    /// equal to default cannot be told apart from a failure.
    /// </summary>
    public static T GetValueOfProperty<T>(this object item, string propertyName)
    {
        try
        {
            //cast object to dictionary
            var dict = Utility.ReadJson<Dictionary<string, object>>(Utility.ConvertModelToString(item));

            return (T)Convert.ChangeType(dict[propertyName], typeof(T));
        }
        catch (Exception)
        {
            return default(T);
        }
    }

    /// <summary>
    /// Expects the object to serialise as a JSON array of objects, and pulls one named property
    /// from each element. Any failure returns null, not an empty list.
    /// </summary>
    public static IEnumerable<T> GetListOfValueOfProperty<T>(this object item, string propertyName)
    {
        try
        { 
            var lst = Utility.ReadJson<List<Dictionary<string, object>>>(Utility.ConvertModelToString(item));

            // ToList runs the conversion here, so a missing key or bad conversion is caught
            // below and null is returned.
            return  lst.Select(x => (T)Convert.ChangeType(x[propertyName], typeof(T))).ToList();

        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Converts any object into a new T by serialising it and reading the JSON back, so properties
    /// are matched by their JSON names.
    /// </summary>
    public static T ParseTo<T>(this object item) where T : new()
    { 
        var json = Utility.ConvertModelToString(item);

        var obj = Utility.ReadJson<T>(json);

        return obj;
    }

    /// <summary>
    /// Sets a public property on the object chosen by exact, case-sensitive name. When no name
    /// matches, nothing happens.
    /// </summary>
    public static void SetValueOfProperty(this object item, string propertyName,
        object value)
    {
        System.Reflection.PropertyInfo[] tProps = item.GetType().GetProperties();
        for (int i = 0; i < tProps.Length; i++)
        {
            // Checks every public property instead of stopping at the first match.
            if (propertyName == tProps[i].Name)
            {
                // Only a plain bool property gets Convert.ToBoolean, so "true" or a non-zero
                // number are accepted. A bool? property has the type name Nullable`1 and takes the
                // value as given.
                if (tProps[i].PropertyType.Name == "Boolean")
                {
                    bool val = Convert.ToBoolean(value);
                    tProps[i].SetValue(item, val, null);
                }
                else
                {
                    tProps[i].SetValue(item, value, null);
                }
            }
        }
    }

    /// <summary>
    /// Goes through ParseTo, so the keys are the object's JSON property names and nested values
    /// keep whatever form Utility.ReadJson gives them.
    /// </summary>
    public static Dictionary<string, object> ToDictionary(this object item)
    {
        var dict = item.ParseTo<Dictionary<string, object>>(); 

        return dict;
    }
    #endregion
    /// <summary>
    /// Explicit narrowing cast from long to int.
    /// </summary>
    public static int ToInt(this long value)
    {
        return (int)value;
    }

    /// <summary>
    /// Math.Round uses banker's rounding by default. 3.14159 with 2 places gives 3.14.
    /// </summary>
    public static double ToDecimalPlace(this double value,int decimalPlace = 2)
    {
        return Math.Round(value, decimalPlace);
    }

    /// <summary>
    /// The float is widened to double before rounding, so its binary error is carried along. 0.1f
    /// rounds back to 0.1 at two places.
    /// </summary>
    public static double ToDecimalPlace(this float value, int decimalPlace = 2)
    {
        return Math.Round(value, decimalPlace);
    }

    /// <summary>
    /// Reads the whole stream as text and returns it typed as object. Null is returned when seeking
    /// or reading fails, for example on a stream that cannot seek.
    /// </summary>
    public static object InputStreamToString(this Stream inputStream)
    {
        try
        {
            var inStream = inputStream;

            // Rewinds first so that a stream already read elsewhere is still returned in full.
            inStream.Seek(0, System.IO.SeekOrigin.Begin);
            // UTF-8 is the fallback, and a byte-order mark, when present, picks the encoding
            // instead.
            string text = new StreamReader(inStream,Encoding.UTF8, true).ReadToEnd();
            return text;
        }
        catch (Exception)
        {
            return null;
        }
    }


    /// <summary>
    /// Joins with a comma by default: {"a","b"} gives "a,b" and an empty sequence gives "". The
    /// long and int overloads below behave the same way.
    /// </summary>
    public static string GetJoinString(this IEnumerable<string> value,string joinSeparator = ",")
    {
        return string.Join(joinSeparator, value);
    }

    public static string GetJoinString(this IEnumerable<long> value, string joinSeparator = ",")
    {
        return string.Join(joinSeparator, value);
    }
    public static string GetJoinString(this IEnumerable<int> value, string joinSeparator = ",")
    {
        return string.Join(joinSeparator, value);
    }


    #region MAX
    /// <summary>
    /// For reference types the empty result is null rather than zero, since default(TSource) is
    /// returned. The Any check avoids the InvalidOperationException that Max throws on an empty
    /// sequence of non-nullable values.
    /// </summary>
    public static TSource MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source)
    {
        return (source == null || !source.Any()) ? default(TSource) : source.Max();
    }

    /// <summary>
    /// The selector overload returns default(TResult) on null or empty input. The sequence is
    /// enumerated twice, once by Any and once by Max.
    /// </summary>
    public static TResult MaxZeroIfEmpty<TSource, TResult>(
        this IEnumerable<TSource> source,
        Func<TSource, TResult> selector)
    {
        return (source == null || !source.Any()) ? default(TResult) : source.Max(x => selector(x));
    }

    /// <summary>
    /// On non-empty input where every selected value is null, LINQ's nullable Max returns null, not
    /// 0. The other nullable overloads here behave the same way.
    /// </summary>
    public static int? MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static decimal MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, decimal> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static decimal? MaxZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, decimal?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    /// <summary>
    /// Null or empty input gives 0. Otherwise the plain LINQ Max is returned, for example 7 for {3,
    /// 7, 5}.
    /// </summary>
    public static int MaxZeroIfEmpty(this IEnumerable<int> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static int? MaxZeroIfEmpty(this IEnumerable<int?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static long MaxZeroIfEmpty(this IEnumerable<long> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static long? MaxZeroIfEmpty(this IEnumerable<long?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static float MaxZeroIfEmpty(this IEnumerable<float> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static float? MaxZeroIfEmpty(this IEnumerable<float?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }
    public static double? MaxZeroIfEmpty(this IEnumerable<double?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static double MaxZeroIfEmpty(this IEnumerable<double> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static decimal? MaxZeroIfEmpty(this IEnumerable<decimal?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }

    public static int MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static long MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, long> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }
    public static long? MaxZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, long?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static float MaxZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, float> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static float? MaxZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, float?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static double MaxZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static double? MaxZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Max(x => selector(x));
    }

    public static decimal MaxZeroIfEmpty(this IEnumerable<decimal> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Max();
    }
    #endregion

    #region MIN
    /// <summary>
    /// Mirrors MaxZeroIfEmpty: null or empty input gives default(TResult), otherwise LINQ Min over
    /// the selected values.
    /// </summary>
    public static TResult MinZeroIfEmpty<TSource, TResult>(
       this IEnumerable<TSource> source,
       Func<TSource, TResult> selector)
    {
        return (source == null || !source.Any()) ? default(TResult) : source.Min(x => selector(x));
    }

    public static TSource MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source)
    {
        return (source == null || !source.Any()) ? default(TSource) : source.Min();
    }


    /// <summary>
    /// An empty or null source gives 0. Non-empty input whose selected values are all null gives
    /// null.
    /// </summary>
    public static int? MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static decimal MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, decimal> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static decimal? MinZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, decimal?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static int MinZeroIfEmpty(this IEnumerable<int> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static int? MinZeroIfEmpty(this IEnumerable<int?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }
 
    public static long MinZeroIfEmpty(this IEnumerable<long> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static long? MinZeroIfEmpty(this IEnumerable<long?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static float MinZeroIfEmpty(this IEnumerable<float> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static float? MinZeroIfEmpty(this IEnumerable<float?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static double? MinZeroIfEmpty(this IEnumerable<double?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static double MinZeroIfEmpty(this IEnumerable<double> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static decimal? MinZeroIfEmpty(this IEnumerable<decimal?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }

    public static int MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static long MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, long> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static long? MinZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, long?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static float MinZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, float> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static float? MinZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, float?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static double MinZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static double? MinZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Min(x => selector(x));
    }

    public static decimal MinZeroIfEmpty(this IEnumerable<decimal> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Min();
    }
    
    #endregion

    #region AVERAGE

    /// <summary>
    /// Null or empty input gives 0 rather than the exception or null that LINQ Average would
    /// produce. Non-empty input where every selected value is null still gives null.
    /// </summary>
    public static decimal? AverageZeroIfEmpty<TSource>(
    this IEnumerable<TSource> source,
    Func<TSource, decimal?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static decimal AverageZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, decimal> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    /// <summary>
    /// The average of ints is computed as a double, so {1, 2} gives 1.5, not 1.
    /// </summary>
    public static double AverageZeroIfEmpty(this IEnumerable<int> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static double? AverageZeroIfEmpty(this IEnumerable<int?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static double AverageZeroIfEmpty(this IEnumerable<long> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static double? AverageZeroIfEmpty(this IEnumerable<long?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    /// <summary>
    /// The float overloads return float, matching the type LINQ uses for float averages.
    /// </summary>
    public static float AverageZeroIfEmpty(this IEnumerable<float> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static float? AverageZeroIfEmpty(this IEnumerable<float?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static double AverageZeroIfEmpty(this IEnumerable<double> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static double? AverageZeroIfEmpty(this IEnumerable<double?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static decimal AverageZeroIfEmpty(this IEnumerable<decimal> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    public static decimal? AverageZeroIfEmpty(this IEnumerable<decimal?> source)
    {
        return (source == null || !source.Any()) ? 0 : source.Average();
    }

    /// <summary>
    /// Selected ints are averaged as a double. The element count comes from the source, since every
    /// element yields a value.
    /// </summary>
    public static double AverageZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static double? AverageZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, int?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static double AverageZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, long> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static double? AverageZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, long?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static float AverageZeroIfEmpty<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, float> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static float? AverageZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, float?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    public static double AverageZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }

    /// <summary>
    /// Nulls are skipped in the average, so the values {2, null, 4} average to 3.
    /// </summary>
    public static double? AverageZeroIfEmpty<TSource>(
       this IEnumerable<TSource> source,
       Func<TSource, double?> selector)
    {
        return (source == null || !source.Any()) ? 0 : source.Average(x => selector(x));
    }
    #endregion
}
}
