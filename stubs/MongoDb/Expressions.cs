// Stand-in for a MongoDB server: evaluates aggregation expressions against a document.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public static class Expressions
    {
        /// <summary>The value of an expression; null (not BsonNull) stands for a missing value.</summary>
        public static BsonValue Eval(BsonValue expr, BsonDocument root)
        {
            if (expr.IsString)
            {
                var s = expr.AsString;
                if (s.StartsWith("$$")) return Variable(s.Substring(2), root);
                return s.StartsWith("$") ? Values.Get(root, s.Substring(1)) : expr;
            }
            if (expr is BsonArray) return new BsonArray(expr.AsBsonArray.Select(e => Eval(e, root) ?? BsonNull.Value));
            if (!(expr is BsonDocument)) return expr;
            var doc = expr.AsBsonDocument;
            if (Values.IsOperatorDocument(doc)) return Operator(doc.GetElement(0).Name, doc.GetElement(0).Value, root);
            var result = new BsonDocument();
            foreach (var el in doc)
            {
                var v = Eval(el.Value, root);
                if (v != null) result[el.Name] = v;
            }
            return result;
        }

        static BsonValue Variable(string name, BsonDocument root)
        {
            var dot = name.IndexOf('.');
            var head = dot < 0 ? name : name.Substring(0, dot);
            BsonValue value;
            if (head == "ROOT" || head == "CURRENT") value = root;
            else if (head == "NOW") value = new BsonDateTime(DateTime.UtcNow);
            else if (head == "REMOVE") return null;
            else throw new CommandException(17276, "Location17276", "Use of undefined variable: " + head);
            return dot < 0 ? value : Values.Get(value, name.Substring(dot + 1));
        }

        static List<BsonValue> Args(BsonValue arg, BsonDocument root)
        {
            return arg is BsonArray ? arg.AsBsonArray.Select(a => Eval(a, root)).ToList() : new List<BsonValue> { Eval(arg, root) };
        }

        /// <summary>For $sum, $avg, $min and $max given one operand that is an array: its elements.</summary>
        static IEnumerable<BsonValue> Operands(BsonValue arg, BsonDocument root)
        {
            var args = Args(arg, root);
            return args.Count == 1 && args[0] is BsonArray ? args[0].AsBsonArray : (IEnumerable<BsonValue>)args;
        }

        static BsonValue Operator(string op, BsonValue arg, BsonDocument root)
        {
            List<BsonValue> a;
            switch (op)
            {
                case "$literal": return arg;
                case "$cond":
                    {
                        BsonValue test, then, otherwise;
                        if (arg is BsonArray) { test = arg[0]; then = arg[1]; otherwise = arg[2]; }
                        else { test = arg["if"]; then = arg["then"]; otherwise = arg["else"]; }
                        return Eval(Values.Truthy(Eval(test, root)) ? then : otherwise, root);
                    }
                case "$ifNull":
                    a = Args(arg, root);
                    return a.FirstOrDefault(v => !Values.IsMissingOrNull(v)) ?? a.Last() ?? BsonNull.Value;
                case "$eq": case "$ne": case "$gt": case "$gte": case "$lt": case "$lte": case "$cmp":
                    {
                        a = Args(arg, root);
                        int c = Values.Compare(a[0], a[1]);
                        switch (op)
                        {
                            case "$eq": return c == 0;
                            case "$ne": return c != 0;
                            case "$gt": return c > 0;
                            case "$gte": return c >= 0;
                            case "$lt": return c < 0;
                            case "$lte": return c <= 0;
                            default: return c;
                        }
                    }
                case "$and": return Args(arg, root).All(Values.Truthy);
                case "$or": return Args(arg, root).Any(Values.Truthy);
                case "$not": return !Values.Truthy(Args(arg, root)[0]);
                case "$in": a = Args(arg, root); return a[1].AsBsonArray.Any(v => Values.Compare(v, a[0]) == 0);
                case "$size": return Args(arg, root)[0].AsBsonArray.Count;
                case "$arrayElemAt":
                    {
                        a = Args(arg, root);
                        if (Values.IsMissingOrNull(a[0])) return BsonNull.Value;
                        var array = a[0].AsBsonArray; int i = a[1].ToInt32();
                        if (i < 0) i += array.Count;
                        return i >= 0 && i < array.Count ? array[i] : null;
                    }
                case "$concat":
                    a = Args(arg, root);
                    return a.Any(Values.IsMissingOrNull) ? (BsonValue)BsonNull.Value : string.Concat(a.Select(v => v.AsString));
                case "$toLower": a = Args(arg, root); return Values.IsMissingOrNull(a[0]) ? "" : a[0].ToString().ToLowerInvariant();
                case "$toUpper": a = Args(arg, root); return Values.IsMissingOrNull(a[0]) ? "" : a[0].ToString().ToUpperInvariant();
                case "$add":
                    {
                        a = Args(arg, root);
                        if (a.Any(Values.IsMissingOrNull)) return BsonNull.Value;
                        var date = a.FirstOrDefault(v => v.IsValidDateTime);
                        if (date == null) return Values.Sum(a);
                        long ms = a.Where(v => v != date).Sum(v => (long)v.ToDouble());
                        return new BsonDateTime(date.AsBsonDateTime.MillisecondsSinceEpoch + ms);
                    }
                case "$subtract":
                    {
                        a = Args(arg, root);
                        if (a.Any(Values.IsMissingOrNull)) return BsonNull.Value;
                        if (a[0].IsValidDateTime && a[1].IsValidDateTime)
                            return a[0].AsBsonDateTime.MillisecondsSinceEpoch - a[1].AsBsonDateTime.MillisecondsSinceEpoch;
                        if (a[0].IsValidDateTime)
                            return new BsonDateTime(a[0].AsBsonDateTime.MillisecondsSinceEpoch - (long)a[1].ToDouble());
                        return Values.Sum(new[] { a[0], Values.Multiply(new BsonValue[] { a[1], -1 }) });
                    }
                case "$multiply": return Values.Multiply(Args(arg, root));
                case "$divide":
                    a = Args(arg, root);
                    if (a.Any(Values.IsMissingOrNull)) return BsonNull.Value;
                    if (a[1].ToDouble() == 0) throw new CommandException(2, "BadValue", "can't $divide by zero");
                    return a[0].ToDouble() / a[1].ToDouble();
                case "$mod":
                    a = Args(arg, root);
                    if (a.Any(Values.IsMissingOrNull)) return BsonNull.Value;
                    return a.Any(v => v.IsDouble) ? (BsonValue)(a[0].ToDouble() % a[1].ToDouble()) : Values.Sum(new BsonValue[] { a[0].ToInt64() % a[1].ToInt64() });
                case "$sum": return Values.Sum(Operands(arg, root));
                case "$avg":
                    {
                        var numbers = Operands(arg, root).Where(v => v != null && v.IsNumeric).ToList();
                        return numbers.Count == 0 ? (BsonValue)BsonNull.Value : numbers.Average(v => v.ToDouble());
                    }
                case "$min": case "$max":
                    {
                        var present = Operands(arg, root).Where(v => !Values.IsMissingOrNull(v)).ToList();
                        if (present.Count == 0) return BsonNull.Value;
                        return op == "$min" ? present.OrderBy(v => v, Values.Comparer).First() : present.OrderBy(v => v, Values.Comparer).Last();
                    }
                case "$year": case "$month": case "$dayOfMonth": case "$hour": case "$minute": case "$second": case "$millisecond": case "$dayOfWeek": case "$dayOfYear":
                    {
                        var d = DatePart(arg, root);
                        if (d == null) return BsonNull.Value;
                        var t = d.Value;
                        switch (op)
                        {
                            case "$year": return t.Year;
                            case "$month": return t.Month;
                            case "$dayOfMonth": return t.Day;
                            case "$hour": return t.Hour;
                            case "$minute": return t.Minute;
                            case "$second": return t.Second;
                            case "$millisecond": return t.Millisecond;
                            case "$dayOfWeek": return (int)t.DayOfWeek + 1;
                            default: return t.DayOfYear;
                        }
                    }
                case "$dateToString":
                    {
                        var spec = arg.AsBsonDocument;
                        var date = Eval(spec["date"], root);
                        if (Values.IsMissingOrNull(date)) return spec.Contains("onNull") ? Eval(spec["onNull"], root) : BsonNull.Value;
                        var local = ToZone(date.ToUniversalTime(), spec, root);
                        var format = spec.Contains("format") ? Eval(spec["format"], root).AsString : "%Y-%m-%dT%H:%M:%S.%LZ";
                        return FormatDate(local, format);
                    }
                case "$dateFromString":
                    {
                        var spec = arg.AsBsonDocument;
                        var text = Eval(spec["dateString"], root);
                        if (Values.IsMissingOrNull(text)) return spec.Contains("onNull") ? Eval(spec["onNull"], root) : BsonNull.Value;
                        DateTime parsed;
                        var style = DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal;
                        bool ok = spec.Contains("format")
                            ? DateTime.TryParseExact(text.AsString, NetFormat(Eval(spec["format"], root).AsString), CultureInfo.InvariantCulture, style, out parsed)
                            : DateTime.TryParse(text.AsString, CultureInfo.InvariantCulture, style, out parsed);
                        if (!ok)
                        {
                            if (spec.Contains("onError")) return Eval(spec["onError"], root);
                            throw new CommandException(241, "ConversionFailure", "Error parsing date string '" + text.AsString + "'");
                        }
                        var offset = ZoneOffset(spec, root, parsed);
                        return new BsonDateTime(DateTime.SpecifyKind(parsed - offset, DateTimeKind.Utc));
                    }
                default: throw new CommandException(168, "InvalidPipelineOperator", "Unrecognized expression '" + op + "'");
            }
        }

        static DateTime? DatePart(BsonValue arg, BsonDocument root)
        {
            var spec = arg as BsonDocument;
            bool hasZone = spec != null && spec.Contains("date");
            var date = Eval(hasZone ? spec["date"] : arg, root);
            if (date is BsonArray) date = date.AsBsonArray[0];
            if (Values.IsMissingOrNull(date)) return null;
            return hasZone ? ToZone(date.ToUniversalTime(), spec, root) : date.ToUniversalTime();
        }

        static DateTime ToZone(DateTime utc, BsonDocument spec, BsonDocument root)
        {
            return utc + ZoneOffset(spec, root, utc);
        }

        /// <summary>The offset of the spec's "timezone" ("+08:00" or an Olson name), UTC when none.</summary>
        static TimeSpan ZoneOffset(BsonDocument spec, BsonDocument root, DateTime at)
        {
            if (!spec.Contains("timezone")) return TimeSpan.Zero;
            var zone = Eval(spec["timezone"], root).AsString;
            if (zone == "UTC" || zone == "GMT" || zone == "Z") return TimeSpan.Zero;
            if (zone.StartsWith("+") || zone.StartsWith("-"))
            {
                var digits = zone.Substring(1).Replace(":", "");
                var span = new TimeSpan(int.Parse(digits.Substring(0, 2)), digits.Length > 2 ? int.Parse(digits.Substring(2)) : 0, 0);
                return zone[0] == '-' ? -span : span;
            }
            return TimeZoneInfo.FindSystemTimeZoneById(zone).GetUtcOffset(DateTime.SpecifyKind(at, DateTimeKind.Utc));
        }

        static string FormatDate(DateTime t, string format)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                if (format[i] != '%' || i + 1 == format.Length) { sb.Append(format[i]); continue; }
                char c = format[++i];
                switch (c)
                {
                    case 'Y': sb.Append(t.Year.ToString("0000")); break;
                    case 'm': sb.Append(t.Month.ToString("00")); break;
                    case 'd': sb.Append(t.Day.ToString("00")); break;
                    case 'H': sb.Append(t.Hour.ToString("00")); break;
                    case 'M': sb.Append(t.Minute.ToString("00")); break;
                    case 'S': sb.Append(t.Second.ToString("00")); break;
                    case 'L': sb.Append(t.Millisecond.ToString("000")); break;
                    case 'j': sb.Append(t.DayOfYear.ToString("000")); break;
                    case 'w': sb.Append((int)t.DayOfWeek + 1); break;
                    case 'u': sb.Append(t.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)t.DayOfWeek); break;
                    case '%': sb.Append('%'); break;
                    default: throw new CommandException(18536, "Location18536", "Invalid format character '%" + c + "' in format string");
                }
            }
            return sb.ToString();
        }

        static string NetFormat(string format)
        {
            return format.Replace("%Y", "yyyy").Replace("%m", "MM").Replace("%d", "dd").Replace("%H", "HH")
                .Replace("%M", "mm").Replace("%S", "ss").Replace("%L", "fff");
        }
    }
}
