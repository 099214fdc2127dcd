// Stand-in for a MongoDB server: applies update documents (operators, replacement or pipeline).
using System;
using System.Linq;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public static class Updates
    {
        /// <summary>A new document: the given one changed by the update; the stored one stays as is.</summary>
        public static BsonDocument Apply(BsonDocument doc, BsonValue update, bool inserting)
        {
            BsonValue id;
            doc.TryGetValue("_id", out id);
            if (update is BsonArray)
                return KeepId(Pipeline.Run(new[] { doc }, update.AsBsonArray).Single(), id);
            var spec = update.AsBsonDocument;
            if (!Values.IsOperatorDocument(spec)) return KeepId(spec.DeepClone().AsBsonDocument, id);
            var result = doc.DeepClone().AsBsonDocument;
            foreach (var op in spec)
                foreach (var field in op.Value.AsBsonDocument)
                    ApplyOperator(result, op.Name, field.Name, field.Value, inserting);
            return result;
        }

        static BsonDocument KeepId(BsonDocument doc, BsonValue id)
        {
            if (id == null) return doc;
            doc.Remove("_id");
            doc.InsertAt(0, new BsonElement("_id", id));
            return doc;
        }

        static void ApplyOperator(BsonDocument doc, string op, string path, BsonValue arg, bool inserting)
        {
            var current = Values.Get(doc, path);
            switch (op)
            {
                case "$set": Values.Set(doc, path, arg); break;
                case "$setOnInsert": if (inserting) Values.Set(doc, path, arg); break;
                case "$unset": Values.Unset(doc, path); break;
                case "$inc": Values.Set(doc, path, current == null ? arg : Values.Sum(new[] { current, arg })); break;
                case "$mul": Values.Set(doc, path, current == null ? Values.Multiply(new BsonValue[] { arg, 0 }) : Values.Multiply(new[] { current, arg })); break;
                case "$min": if (current == null || Values.Compare(arg, current) < 0) Values.Set(doc, path, arg); break;
                case "$max": if (current == null || Values.Compare(arg, current) > 0) Values.Set(doc, path, arg); break;
                case "$push": case "$addToSet":
                    {
                        var array = current == null ? new BsonArray() : current.AsBsonArray;
                        var items = arg is BsonDocument && arg.AsBsonDocument.Contains("$each") ? arg["$each"].AsBsonArray : new BsonArray { arg };
                        foreach (var item in items)
                            if (op == "$push" || !array.Any(v => Values.Compare(v, item) == 0)) array.Add(item);
                        Values.Set(doc, path, array);
                        break;
                    }
                case "$pull":
                    {
                        if (current == null) break;
                        Func<BsonValue, bool> pulled = Values.IsOperatorDocument(arg) ? v => Query.Matches(new BsonDocument("v", v), new BsonDocument("v", arg))
                            : arg is BsonDocument ? v => v is BsonDocument && Query.Matches(v.AsBsonDocument, arg.AsBsonDocument)
                            : (Func<BsonValue, bool>)(v => Values.Compare(v, arg) == 0);
                        var kept = current.AsBsonArray.Where(v => !pulled(v));
                        Values.Set(doc, path, new BsonArray(kept));
                        break;
                    }
                default: throw new CommandException(9, "FailedToParse", "Unknown modifier: " + op);
            }
        }

        /// <summary>The document an upsert starts from: the equality conditions of its filter.</summary>
        public static BsonDocument Seed(BsonDocument filter)
        {
            var seed = new BsonDocument();
            AddEqualities(filter, seed);
            return seed;
        }

        static void AddEqualities(BsonDocument filter, BsonDocument seed)
        {
            foreach (var el in filter)
            {
                if (el.Name == "$and") foreach (var f in el.Value.AsBsonArray) AddEqualities(f.AsBsonDocument, seed);
                else if (el.Name.StartsWith("$")) continue;
                else if (!Values.IsOperatorDocument(el.Value)) Values.Set(seed, el.Name, el.Value);
                else if (el.Value.AsBsonDocument.Contains("$eq")) Values.Set(seed, el.Name, el.Value["$eq"]);
            }
        }
    }
}
