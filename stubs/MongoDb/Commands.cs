// Stand-in for a MongoDB server: the commands the driver sends, run against the Store.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoDbStandIn
{
    public class CommandException : Exception
    {
        public readonly int Code;
        public readonly string CodeName;
        public CommandException(int code, string codeName, string message) : base(message) { Code = code; CodeName = codeName; }
    }

    public class Commands
    {
        const int DefaultBatchSize = 101;

        class Cursor
        {
            public string Ns;
            public List<BsonDocument> Docs;
            public int Position;
        }

        readonly Store store;
        readonly Dictionary<long, Cursor> cursors = new Dictionary<long, Cursor>();
        readonly Random random = new Random();

        public Commands(Store store) { this.store = store; }

        public static BsonDocument Error(int code, string codeName, string message)
        {
            return new BsonDocument { { "ok", 0.0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };
        }

        static BsonDocument Ok(BsonDocument reply = null)
        {
            reply = reply ?? new BsonDocument();
            reply["ok"] = 1.0;
            return reply;
        }

        public BsonDocument Run(string db, BsonDocument command, int connectionId)
        {
            var name = command.GetElement(0).Name;
            try
            {
                lock (store)
                {
                    switch (name)
                    {
                        case "hello": case "isMaster": case "ismaster": return Hello(name == "hello", connectionId);
                        case "buildInfo": case "buildinfo":
                            return Ok(new BsonDocument { { "version", "7.0.0" }, { "versionArray", new BsonArray { 7, 0, 0, 0 } }, { "bits", 64 }, { "maxBsonObjectSize", 16 * 1024 * 1024 } });
                        case "ping": case "endSessions": return Ok();
                        case "find": return Find(db, command);
                        case "aggregate": return Aggregate(db, command);
                        case "count": return Count(db, command);
                        case "getMore": return GetMore(command);
                        case "killCursors": return KillCursors(command);
                        case "insert": return Insert(db, command);
                        case "update": return Update(db, command);
                        case "delete": return Delete(db, command);
                        default: return Error(59, "CommandNotFound", "no such command: '" + name + "'");
                    }
                }
            }
            catch (CommandException e) { return Error(e.Code, e.CodeName, e.Message); }
            catch (Exception e) { return Error(2, "BadValue", e.Message); }
        }

        static BsonDocument Hello(bool hello, int connectionId)
        {
            return Ok(new BsonDocument
            {
                { hello ? "isWritablePrimary" : "ismaster", true },
                { "helloOk", true },
                { "maxBsonObjectSize", 16 * 1024 * 1024 },
                { "maxMessageSizeBytes", 48000000 },
                { "maxWriteBatchSize", 100000 },
                { "localTime", new BsonDateTime(DateTime.UtcNow) },
                { "logicalSessionTimeoutMinutes", 30 },
                { "connectionId", connectionId },
                { "minWireVersion", 0 },
                { "maxWireVersion", 21 },
                { "readOnly", false },
            });
        }

        static string Ns(string db, BsonDocument command) { return db + "." + command.GetElement(0).Value.ToString(); }

        static BsonDocument Filter(BsonDocument command, string field)
        {
            BsonValue f;
            return command.TryGetValue(field, out f) && f is BsonDocument ? f.AsBsonDocument : new BsonDocument();
        }

        BsonDocument Find(string db, BsonDocument command)
        {
            var ns = Ns(db, command);
            var filter = Filter(command, "filter");
            IEnumerable<BsonDocument> docs = store.Get(ns).Where(d => Query.Matches(d, filter)).ToList();
            if (command.Contains("sort")) docs = Pipeline.Sort(docs, command["sort"].AsBsonDocument);
            if (command.Contains("skip")) docs = docs.Skip(command["skip"].ToInt32());
            int limit = command.GetValue("limit", 0).ToInt32();
            if (limit != 0) docs = docs.Take(Math.Abs(limit));
            if (command.Contains("projection")) docs = docs.Select(d => Pipeline.Project(d, command["projection"].AsBsonDocument));
            bool single = limit < 0 || command.GetValue("singleBatch", false).ToBoolean();
            return FirstBatch(ns, docs.ToList(), command.Contains("batchSize") ? command["batchSize"].ToInt32() : (int?)null, single);
        }

        BsonDocument Aggregate(string db, BsonDocument command)
        {
            var ns = Ns(db, command);
            var docs = Pipeline.Run(store.Get(ns), command["pipeline"].AsBsonArray);
            var cursor = Filter(command, "cursor");
            return FirstBatch(ns, docs, cursor.Contains("batchSize") ? cursor["batchSize"].ToInt32() : (int?)null, false);
        }

        BsonDocument Count(string db, BsonDocument command)
        {
            var filter = Filter(command, "query");
            IEnumerable<BsonDocument> docs = store.Get(Ns(db, command)).Where(d => Query.Matches(d, filter));
            if (command.Contains("skip")) docs = docs.Skip(command["skip"].ToInt32());
            int limit = command.GetValue("limit", 0).ToInt32();
            if (limit != 0) docs = docs.Take(Math.Abs(limit));
            return Ok(new BsonDocument("n", docs.Count()));
        }

        /// <summary>The first batch; what is left stays under a cursor id for getMore.</summary>
        BsonDocument FirstBatch(string ns, List<BsonDocument> docs, int? batchSize, bool single)
        {
            int take = single ? docs.Count : Math.Min(batchSize ?? DefaultBatchSize, docs.Count);
            long id = 0;
            if (take < docs.Count)
            {
                do id = (long)(random.NextDouble() * long.MaxValue); while (id == 0 || cursors.ContainsKey(id));
                cursors[id] = new Cursor { Ns = ns, Docs = docs, Position = take };
            }
            return CursorReply("firstBatch", ns, id, docs.Take(take));
        }

        static BsonDocument CursorReply(string batchName, string ns, long id, IEnumerable<BsonDocument> batch)
        {
            return Ok(new BsonDocument("cursor", new BsonDocument { { batchName, new BsonArray(batch) }, { "id", new BsonInt64(id) }, { "ns", ns } }));
        }

        BsonDocument GetMore(BsonDocument command)
        {
            long id = command["getMore"].ToInt64();
            Cursor cursor;
            if (!cursors.TryGetValue(id, out cursor)) throw new CommandException(43, "CursorNotFound", "cursor id " + id + " not found");
            int count = cursor.Docs.Count - cursor.Position;
            if (command.Contains("batchSize") && command["batchSize"].ToInt32() > 0) count = Math.Min(count, command["batchSize"].ToInt32());
            var batch = cursor.Docs.Skip(cursor.Position).Take(count).ToList();
            cursor.Position += count;
            if (cursor.Position >= cursor.Docs.Count) { cursors.Remove(id); id = 0; }
            return CursorReply("nextBatch", cursor.Ns, id, batch);
        }

        BsonDocument KillCursors(BsonDocument command)
        {
            var killed = new BsonArray();
            var notFound = new BsonArray();
            foreach (var id in command["cursors"].AsBsonArray)
                (cursors.Remove(id.ToInt64()) ? killed : notFound).Add(id);
            return Ok(new BsonDocument { { "cursorsKilled", killed }, { "cursorsNotFound", notFound }, { "cursorsAlive", new BsonArray() }, { "cursorsUnknown", new BsonArray() } });
        }

        static BsonDocument WriteError(int index, string message)
        {
            return new BsonDocument { { "index", index }, { "code", 11000 }, { "errmsg", message } };
        }

        /// <summary>_id values equal as the server counts them (1 and 1L are one key).</summary>
        class IdComparer : IEqualityComparer<BsonValue>
        {
            public bool Equals(BsonValue x, BsonValue y) { return Values.SameKind(x, y) && Values.Compare(x, y) == 0; }
            public int GetHashCode(BsonValue v) { return v.IsNumeric ? v.ToDouble().GetHashCode() : v.GetHashCode(); }
        }

        static HashSet<BsonValue> Ids(List<BsonDocument> docs)
        {
            return new HashSet<BsonValue>(docs.Select(d => d["_id"]), new IdComparer());
        }

        /// <summary>Adds the document (an ObjectId _id first when it has none) unless its _id is taken.</summary>
        static bool TryAdd(List<BsonDocument> docs, HashSet<BsonValue> ids, BsonDocument doc)
        {
            if (!doc.Contains("_id")) doc.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            if (!ids.Add(doc["_id"])) return false;
            docs.Add(doc);
            return true;
        }

        BsonDocument Insert(string db, BsonDocument command)
        {
            var docs = store.Get(Ns(db, command));
            var ids = Ids(docs);
            var errors = new BsonArray();
            int n = 0, index = 0;
            foreach (BsonDocument doc in command["documents"].AsBsonArray)
            {
                if (TryAdd(docs, ids, doc)) n++;
                else
                {
                    errors.Add(WriteError(index, "E11000 duplicate key error collection: " + Ns(db, command) + " index: _id_ dup key: { _id: " + doc["_id"] + " }"));
                    if (command.GetValue("ordered", true).ToBoolean()) break;
                }
                index++;
            }
            store.Save();
            return Written(n, errors);
        }

        static BsonDocument Written(int n, BsonArray errors, BsonDocument reply = null)
        {
            reply = reply ?? new BsonDocument();
            reply.InsertAt(0, new BsonElement("n", n));
            if (errors.Count > 0) reply["writeErrors"] = errors;
            return Ok(reply);
        }

        BsonDocument Update(string db, BsonDocument command)
        {
            var ns = Ns(db, command);
            var docs = store.Get(ns);
            var errors = new BsonArray();
            var upserted = new BsonArray();
            int n = 0, modified = 0, index = 0;
            foreach (BsonDocument statement in command["updates"].AsBsonArray)
            {
                var filter = statement["q"].AsBsonDocument;
                var update = statement["u"];
                bool multi = statement.GetValue("multi", false).ToBoolean();
                var matched = docs.Select((d, i) => new { d, i }).Where(x => Query.Matches(x.d, filter)).ToList();
                if (!multi) matched = matched.Take(1).ToList();
                foreach (var m in matched)
                {
                    var changed = Updates.Apply(m.d, update, false);
                    if (Values.Compare(changed, m.d) != 0) { docs[m.i] = changed; modified++; }
                }
                n += matched.Count;
                if (matched.Count == 0 && statement.GetValue("upsert", false).ToBoolean())
                {
                    var seed = Updates.Seed(filter);
                    var doc = Updates.Apply(seed, update, true);
                    if (!doc.Contains("_id") && seed.Contains("_id")) doc.InsertAt(0, new BsonElement("_id", seed["_id"]));
                    if (TryAdd(docs, Ids(docs), doc))
                    {
                        n++;
                        upserted.Add(new BsonDocument { { "index", index }, { "_id", doc["_id"] } });
                    }
                    else
                    {
                        errors.Add(WriteError(index, "E11000 duplicate key error collection: " + ns + " index: _id_ dup key: { _id: " + doc["_id"] + " }"));
                        if (command.GetValue("ordered", true).ToBoolean()) break;
                    }
                }
                index++;
            }
            store.Save();
            var reply = new BsonDocument("nModified", modified);
            if (upserted.Count > 0) reply["upserted"] = upserted;
            return Written(n, errors, reply);
        }

        BsonDocument Delete(string db, BsonDocument command)
        {
            var docs = store.Get(Ns(db, command));
            int n = 0;
            foreach (BsonDocument statement in command["deletes"].AsBsonArray)
            {
                var filter = statement["q"].AsBsonDocument;
                if (statement.GetValue("limit", 0).ToInt32() != 1) { n += docs.RemoveAll(d => Query.Matches(d, filter)); continue; }
                int first = docs.FindIndex(d => Query.Matches(d, filter));
                if (first < 0) continue;
                docs.RemoveAt(first);
                n++;
            }
            store.Save();
            return Written(n, new BsonArray());
        }
    }
}
