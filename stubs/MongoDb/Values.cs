// Stand-in for a MongoDB server: BSON value order, truth, arithmetic and dotted paths.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public static class Values
    {
        /// <summary>The server's order of types; a missing value (null here) sorts as BSON null.</summary>
        static int Rank(BsonValue v)
        {
            if (v == null) return 1;
            switch (v.BsonType)
            {
                case BsonType.MinKey: return 0;
                case BsonType.Null: case BsonType.Undefined: return 1;
                case BsonType.Double: case BsonType.Int32: case BsonType.Int64: case BsonType.Decimal128: return 2;
                case BsonType.String: case BsonType.Symbol: return 3;
                case BsonType.Document: return 4;
                case BsonType.Array: return 5;
                case BsonType.Binary: return 6;
                case BsonType.ObjectId: return 7;
                case BsonType.Boolean: return 8;
                case BsonType.DateTime: return 9;
                case BsonType.Timestamp: return 10;
                case BsonType.RegularExpression: return 11;
                case BsonType.MaxKey: return 13;
                default: return 12;
            }
        }

        public static bool SameKind(BsonValue a, BsonValue b) { return Rank(a) == Rank(b); }

        public static int Compare(BsonValue a, BsonValue b)
        {
            int ra = Rank(a), rb = Rank(b);
            if (ra != rb) return ra.CompareTo(rb);
            switch (ra)
            {
                case 0: case 1: case 13: return 0;
                case 2:
                    if ((a.IsInt32 || a.IsInt64) && (b.IsInt32 || b.IsInt64)) return a.ToInt64().CompareTo(b.ToInt64());
                    return a.ToDouble().CompareTo(b.ToDouble());
                case 3: return Math.Sign(string.CompareOrdinal(Text(a), Text(b)));
                case 4:
                    {
                        var x = a.AsBsonDocument; var y = b.AsBsonDocument;
                        for (int i = 0; i < Math.Min(x.ElementCount, y.ElementCount); i++)
                        {
                            var ex = x.GetElement(i); var ey = y.GetElement(i);
                            int c = Compare(ex.Value, ey.Value);
                            if (c == 0) c = Math.Sign(string.CompareOrdinal(ex.Name, ey.Name));
                            if (c != 0) return c;
                        }
                        return x.ElementCount.CompareTo(y.ElementCount);
                    }
                case 5:
                    {
                        var x = a.AsBsonArray; var y = b.AsBsonArray;
                        for (int i = 0; i < Math.Min(x.Count, y.Count); i++)
                        {
                            int c = Compare(x[i], y[i]);
                            if (c != 0) return c;
                        }
                        return x.Count.CompareTo(y.Count);
                    }
                case 6:
                    {
                        var x = a.AsByteArray; var y = b.AsByteArray;
                        if (x.Length != y.Length) return x.Length.CompareTo(y.Length);
                        for (int i = 0; i < x.Length; i++) if (x[i] != y[i]) return x[i].CompareTo(y[i]);
                        return 0;
                    }
                case 7: return a.AsObjectId.CompareTo(b.AsObjectId);
                case 8: return a.AsBoolean.CompareTo(b.AsBoolean);
                case 9: return a.AsBsonDateTime.MillisecondsSinceEpoch.CompareTo(b.AsBsonDateTime.MillisecondsSinceEpoch);
                case 10: return a.AsBsonTimestamp.Value.CompareTo(b.AsBsonTimestamp.Value);
                default: return Math.Sign(string.CompareOrdinal(a.ToString(), b.ToString()));
            }
        }

        public static readonly IComparer<BsonValue> Comparer = Comparer<BsonValue>.Create(Compare);

        static string Text(BsonValue v) { return v.IsString ? v.AsString : v.AsBsonSymbol.Name; }

        public static bool IsMissingOrNull(BsonValue v) { return v == null || v.IsBsonNull || v.IsBsonUndefined; }

        /// <summary>Aggregation truth: false, null, missing and zero are false.</summary>
        public static bool Truthy(BsonValue v)
        {
            if (IsMissingOrNull(v)) return false;
            if (v.IsBoolean) return v.AsBoolean;
            if (v.IsNumeric) return v.ToDouble() != 0;
            return true;
        }

        /// <summary>Sum of the numbers among the values: int while it fits, long when a long is
        /// met or it overflows, double when a double is met.</summary>
        public static BsonValue Sum(IEnumerable<BsonValue> values)
        {
            long l = 0; double d = 0; bool isDouble = false, isLong = false;
            foreach (var v in values)
            {
                if (v == null || !v.IsNumeric) continue;
                if (v.IsDouble || v.IsDecimal128) { isDouble = true; d += v.ToDouble(); }
                else { l += v.ToInt64(); isLong |= v.IsInt64; }
            }
            if (isDouble) return new BsonDouble(d + l);
            if (!isLong && l >= int.MinValue && l <= int.MaxValue) return new BsonInt32((int)l);
            return new BsonInt64(l);
        }

        public static BsonValue Multiply(IEnumerable<BsonValue> values)
        {
            long l = 1; double d = 1; bool isDouble = false, isLong = false;
            foreach (var v in values)
            {
                if (IsMissingOrNull(v)) return BsonNull.Value;
                if (v.IsDouble || v.IsDecimal128) { isDouble = true; d *= v.ToDouble(); }
                else { l *= v.ToInt64(); isLong |= v.IsInt64; }
            }
            if (isDouble) return new BsonDouble(d * l);
            if (!isLong && l >= int.MinValue && l <= int.MaxValue) return new BsonInt32((int)l);
            return new BsonInt64(l);
        }

        /// <summary>Values a query condition on a dotted path is tested against: arrays met on the
        /// way are walked into; a path that leads nowhere gives none.</summary>
        public static List<BsonValue> QueryValues(BsonValue doc, string path)
        {
            var found = new List<BsonValue>();
            Collect(doc, path.Split('.'), 0, found);
            return found;
        }

        static void Collect(BsonValue cur, string[] parts, int i, List<BsonValue> found)
        {
            if (i == parts.Length) { found.Add(cur); return; }
            BsonValue next;
            if (cur is BsonDocument && ((BsonDocument)cur).TryGetValue(parts[i], out next)) Collect(next, parts, i + 1, found);
            else if (cur is BsonArray)
            {
                int index;
                var array = (BsonArray)cur;
                if (int.TryParse(parts[i], out index)) { if (index < array.Count) Collect(array[index], parts, i + 1, found); }
                else foreach (var e in array) if (e is BsonDocument) Collect(e, parts, i, found);
            }
        }

        /// <summary>The value of a dotted path as aggregation reads it ("$a.b"): through an array
        /// it gives the array of the values found; missing gives null.</summary>
        public static BsonValue Get(BsonValue cur, string path) { return Get(cur, path.Split('.'), 0); }

        static BsonValue Get(BsonValue cur, string[] parts, int i)
        {
            if (cur == null || i == parts.Length) return cur;
            BsonValue next;
            if (cur is BsonDocument) return ((BsonDocument)cur).TryGetValue(parts[i], out next) ? Get(next, parts, i + 1) : null;
            if (cur is BsonArray)
            {
                var r = new BsonArray();
                foreach (var e in (BsonArray)cur)
                {
                    var v = e is BsonDocument || e is BsonArray ? Get(e, parts, i) : null;
                    if (v != null) r.Add(v);
                }
                return r;
            }
            return null;
        }

        public static void Set(BsonDocument doc, string path, BsonValue value)
        {
            var parts = path.Split('.');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                BsonValue next;
                if (!doc.TryGetValue(parts[i], out next) || !(next is BsonDocument)) doc[parts[i]] = next = new BsonDocument();
                doc = (BsonDocument)next;
            }
            doc[parts[parts.Length - 1]] = value;
        }

        public static void Unset(BsonDocument doc, string path)
        {
            var parts = path.Split('.');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                BsonValue next;
                if (!doc.TryGetValue(parts[i], out next) || !(next is BsonDocument)) return;
                doc = (BsonDocument)next;
            }
            doc.Remove(parts[parts.Length - 1]);
        }

        public static bool IsOperatorDocument(BsonValue v)
        {
            var d = v as BsonDocument;
            return d != null && d.ElementCount > 0 && d.GetElement(0).Name.StartsWith("$");
        }
    }
}
