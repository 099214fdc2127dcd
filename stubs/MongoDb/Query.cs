// Stand-in for a MongoDB server: matches documents against query filters.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public static class Query
    {
        public static bool Matches(BsonDocument doc, BsonDocument filter)
        {
            foreach (var el in filter)
            {
                bool ok = el.Name.StartsWith("$") ? MatchLogical(doc, el.Name, el.Value) : MatchField(doc, el.Name, el.Value);
                if (!ok) return false;
            }
            return true;
        }

        static bool MatchLogical(BsonDocument doc, string op, BsonValue arg)
        {
            switch (op)
            {
                case "$and": return arg.AsBsonArray.All(f => Matches(doc, f.AsBsonDocument));
                case "$or": return arg.AsBsonArray.Any(f => Matches(doc, f.AsBsonDocument));
                case "$nor": return !arg.AsBsonArray.Any(f => Matches(doc, f.AsBsonDocument));
                case "$expr": return Values.Truthy(Expressions.Eval(arg, doc));
                case "$comment": return true;
                default: throw new CommandException(2, "BadValue", "unknown top level operator: " + op);
            }
        }

        static bool MatchField(BsonDocument doc, string path, BsonValue condition)
        {
            return MatchCondition(Values.QueryValues(doc, path), condition);
        }

        static bool MatchCondition(List<BsonValue> values, BsonValue condition)
        {
            if (!Values.IsOperatorDocument(condition)) return Equal(values, condition);
            var ops = condition.AsBsonDocument;
            foreach (var el in ops)
                if (el.Name != "$options" && !MatchOperator(values, el.Name, el.Value, ops)) return false;
            return true;
        }

        static bool MatchOperator(List<BsonValue> values, string op, BsonValue arg, BsonDocument ops)
        {
            switch (op)
            {
                case "$eq": return Equal(values, arg);
                case "$ne": return !Equal(values, arg);
                case "$gt": return Any(values, v => Values.SameKind(v, arg) && Values.Compare(v, arg) > 0);
                case "$gte": return Any(values, v => Values.SameKind(v, arg) && Values.Compare(v, arg) >= 0);
                case "$lt": return Any(values, v => Values.SameKind(v, arg) && Values.Compare(v, arg) < 0);
                case "$lte": return Any(values, v => Values.SameKind(v, arg) && Values.Compare(v, arg) <= 0);
                case "$in": return arg.AsBsonArray.Any(a => Equal(values, a));
                case "$nin": return !arg.AsBsonArray.Any(a => Equal(values, a));
                case "$all": return arg.AsBsonArray.All(a => Equal(values, a));
                case "$exists": return (values.Count > 0) == Values.Truthy(arg);
                case "$size": return values.Any(v => v.IsBsonArray && v.AsBsonArray.Count == arg.ToInt32());
                case "$elemMatch":
                    return values.Any(v => v.IsBsonArray && v.AsBsonArray.Any(e => ElemMatch(e, arg.AsBsonDocument)));
                case "$regex":
                    var regex = arg.IsBsonRegularExpression ? arg.AsBsonRegularExpression
                        : new BsonRegularExpression(arg.AsString, ops.GetValue("$options", "").AsString);
                    return Any(values, v => v.IsString && regex.ToRegex().IsMatch(v.AsString));
                case "$not": return !MatchCondition(values, arg);
                default: throw new CommandException(2, "BadValue", "unknown operator: " + op);
            }
        }

        /// <summary>A condition holds when a value or, for an array, one of its elements meets it.</summary>
        static bool Any(List<BsonValue> values, Func<BsonValue, bool> test)
        {
            return values.Any(v => test(v) || (v.IsBsonArray && v.AsBsonArray.Any(test)));
        }

        static bool Equal(List<BsonValue> values, BsonValue arg)
        {
            if (arg.IsBsonNull && (values.Count == 0 || values.Any(v => v.IsBsonNull))) return true;
            if (arg.IsBsonRegularExpression)
                return Any(values, v => v.IsString && arg.AsBsonRegularExpression.ToRegex().IsMatch(v.AsString));
            return Any(values, v => Values.SameKind(v, arg) && Values.Compare(v, arg) == 0);
        }

        static bool ElemMatch(BsonValue element, BsonDocument condition)
        {
            var first = condition.ElementCount > 0 ? condition.GetElement(0).Name : "";
            if (first.StartsWith("$") && first != "$and" && first != "$or" && first != "$nor")
                return MatchCondition(new List<BsonValue> { element }, condition);
            return element is BsonDocument && Matches((BsonDocument)element, condition);
        }
    }
}
