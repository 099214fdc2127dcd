// Stand-in for a MongoDB server: runs aggregation pipelines and find projections.
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public static class Pipeline
    {
        public static List<BsonDocument> Run(IEnumerable<BsonDocument> input, BsonArray stages)
        {
            var docs = input;
            foreach (BsonDocument stage in stages)
            {
                var name = stage.GetElement(0).Name;
                var spec = stage.GetElement(0).Value;
                switch (name)
                {
                    case "$match": docs = docs.Where(d => Query.Matches(d, spec.AsBsonDocument)).ToList(); break;
                    case "$project": docs = docs.Select(d => Project(d, spec.AsBsonDocument)).ToList(); break;
                    case "$addFields": case "$set": docs = docs.Select(d => AddFields(d, spec.AsBsonDocument)).ToList(); break;
                    case "$unset":
                        var unset = spec is BsonArray ? spec.AsBsonArray.Select(v => v.AsString).ToList() : new List<string> { spec.AsString };
                        docs = docs.Select(d => { var c = d.DeepClone().AsBsonDocument; unset.ForEach(p => Values.Unset(c, p)); return c; }).ToList();
                        break;
                    case "$replaceRoot": docs = docs.Select(d => Expressions.Eval(spec["newRoot"], d).AsBsonDocument).ToList(); break;
                    case "$sort": docs = Sort(docs, spec.AsBsonDocument); break;
                    case "$skip": docs = docs.Skip(spec.ToInt32()).ToList(); break;
                    case "$limit": docs = docs.Take(spec.ToInt32()).ToList(); break;
                    case "$unwind": docs = Unwind(docs, spec).ToList(); break;
                    case "$group": docs = Group(docs, spec.AsBsonDocument); break;
                    case "$count": docs = new List<BsonDocument> { new BsonDocument(spec.AsString, docs.Count()) }; break;
                    default: throw new CommandException(40324, "Location40324", "Unrecognized pipeline stage name: '" + name + "'");
                }
            }
            return docs.ToList();
        }

        public static List<BsonDocument> Sort(IEnumerable<BsonDocument> docs, BsonDocument spec)
        {
            var keys = spec.Select(e => new KeyValuePair<string, int>(e.Name, e.Value.IsNumeric && e.Value.ToInt32() < 0 ? -1 : 1)).ToList();
            var comparer = Comparer<BsonDocument>.Create((x, y) =>
            {
                foreach (var k in keys)
                {
                    int c = Values.Compare(Values.Get(x, k.Key), Values.Get(y, k.Key)) * k.Value;
                    if (c != 0) return c;
                }
                return 0;
            });
            return docs.OrderBy(d => d, comparer).ToList();
        }

        static bool IsFlag(BsonValue v) { return v.IsBoolean || v.IsNumeric; }

        static void Flatten(BsonDocument spec, string prefix, List<KeyValuePair<string, BsonValue>> fields)
        {
            foreach (var el in spec)
            {
                if (el.Value is BsonDocument && el.Value.AsBsonDocument.ElementCount > 0 && !Values.IsOperatorDocument(el.Value))
                    Flatten(el.Value.AsBsonDocument, prefix + el.Name + ".", fields);
                else fields.Add(new KeyValuePair<string, BsonValue>(prefix + el.Name, el.Value));
            }
        }

        /// <summary>$project and find projections: exclusion when every field but _id is 0/false,
        /// else inclusion of flagged fields and computed ones, _id kept unless excluded.</summary>
        public static BsonDocument Project(BsonDocument doc, BsonDocument spec)
        {
            var fields = new List<KeyValuePair<string, BsonValue>>();
            Flatten(spec, "", fields);
            var others = fields.Where(f => f.Key != "_id").ToList();
            if (others.All(f => IsFlag(f.Value) && !Values.Truthy(f.Value)))
            {
                var copy = doc.DeepClone().AsBsonDocument;
                foreach (var f in fields) if (!Values.Truthy(f.Value)) Values.Unset(copy, f.Key);
                return copy;
            }
            var result = new BsonDocument();
            var id = fields.Where(f => f.Key == "_id").Select(f => f.Value).FirstOrDefault();
            if (id == null || (IsFlag(id) && Values.Truthy(id))) { if (doc.Contains("_id")) result["_id"] = doc["_id"]; }
            else if (!IsFlag(id)) Put(result, "_id", Expressions.Eval(id, doc));
            foreach (var f in others)
                Put(result, f.Key, IsFlag(f.Value) ? Values.Get(doc, f.Key) : Expressions.Eval(f.Value, doc));
            return result;
        }

        static void Put(BsonDocument doc, string path, BsonValue value)
        {
            if (value != null) Values.Set(doc, path, value);
        }

        static BsonDocument AddFields(BsonDocument doc, BsonDocument spec)
        {
            var copy = doc.DeepClone().AsBsonDocument;
            var fields = new List<KeyValuePair<string, BsonValue>>();
            Flatten(spec, "", fields);
            foreach (var f in fields)
            {
                var v = Expressions.Eval(f.Value, doc);
                if (v == null) Values.Unset(copy, f.Key); else Values.Set(copy, f.Key, v);
            }
            return copy;
        }

        static IEnumerable<BsonDocument> Unwind(IEnumerable<BsonDocument> docs, BsonValue spec)
        {
            string path, indexField = null;
            bool preserve = false;
            if (spec.IsString) path = spec.AsString;
            else
            {
                var d = spec.AsBsonDocument;
                path = d["path"].AsString;
                preserve = d.GetValue("preserveNullAndEmptyArrays", false).ToBoolean();
                if (d.Contains("includeArrayIndex")) indexField = d["includeArrayIndex"].AsString;
            }
            path = path.Substring(1);
            foreach (var doc in docs)
            {
                var value = Values.Get(doc, path);
                if (value is BsonArray && value.AsBsonArray.Count > 0)
                {
                    var array = value.AsBsonArray;
                    for (int i = 0; i < array.Count; i++)
                    {
                        var copy = doc.DeepClone().AsBsonDocument;
                        Values.Set(copy, path, array[i]);
                        if (indexField != null) copy[indexField] = (long)i;
                        yield return copy;
                    }
                }
                else if (!Values.IsMissingOrNull(value) && !(value is BsonArray) || preserve)
                {
                    var copy = doc;
                    if (indexField != null) { copy = doc.DeepClone().AsBsonDocument; copy[indexField] = BsonNull.Value; }
                    yield return copy;
                }
            }
        }

        static List<BsonDocument> Group(IEnumerable<BsonDocument> docs, BsonDocument spec)
        {
            var accumulators = spec.Where(e => e.Name != "_id").ToList();
            var groups = new SortedDictionary<BsonValue, List<BsonDocument>>(Values.Comparer);
            var order = new List<BsonValue>();
            foreach (var doc in docs)
            {
                var key = Expressions.Eval(spec["_id"], doc) ?? BsonNull.Value;
                List<BsonDocument> members;
                if (!groups.TryGetValue(key, out members)) { groups[key] = members = new List<BsonDocument>(); order.Add(key); }
                members.Add(doc);
            }
            var result = new List<BsonDocument>();
            foreach (var key in order)
            {
                var members = groups[key];
                var output = new BsonDocument("_id", key);
                foreach (var acc in accumulators)
                {
                    var op = acc.Value.AsBsonDocument.GetElement(0);
                    var values = members.Select(d => Expressions.Eval(op.Value, d)).ToList();
                    output[acc.Name] = Accumulate(op.Name, values, members.Count);
                }
                result.Add(output);
            }
            return result;
        }

        static BsonValue Accumulate(string op, List<BsonValue> values, int count)
        {
            var present = values.Where(v => !Values.IsMissingOrNull(v)).ToList();
            switch (op)
            {
                case "$sum": return Values.Sum(values);
                case "$count": return count;
                case "$avg":
                    var numbers = values.Where(v => v != null && v.IsNumeric).ToList();
                    return numbers.Count == 0 ? (BsonValue)BsonNull.Value : numbers.Average(v => v.ToDouble());
                case "$min": return present.Count == 0 ? BsonNull.Value : present.OrderBy(v => v, Values.Comparer).First();
                case "$max": return present.Count == 0 ? BsonNull.Value : present.OrderBy(v => v, Values.Comparer).Last();
                case "$first": return values.FirstOrDefault() ?? BsonNull.Value;
                case "$last": return values.LastOrDefault() ?? BsonNull.Value;
                case "$push": return new BsonArray(values.Where(v => v != null));
                case "$addToSet":
                    var set = new List<BsonValue>();
                    foreach (var v in values.Where(v => v != null)) if (!set.Any(s => Values.Compare(s, v) == 0)) set.Add(v);
                    return new BsonArray(set);
                default: throw new CommandException(15952, "Location15952", "unknown group operator '" + op + "'");
            }
        }
    }
}
