// Stand-in for SQL Server: one client connection. Runs T-SQL batches, RPC calls and transaction
// requests on a PostgreSQL connection, statement by statement, with T-SQL variables, IF/WHILE
// blocks and stored procedures (kept as their CREATE PROCEDURE text in dbo.__procedures).
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public class SqlError : Exception
    {
        public int Number; public byte Class;
        public SqlError(string m, int number = 50000, byte cls = 16) : base(m) { Number = number; Class = cls; }
    }

    public class Session : IDisposable
    {
        readonly Backend backend;
        readonly TdsWriter w;
        NpgsqlConnection pg;
        public string Database { get; private set; }
        public string LastError { get; private set; }
        Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        long rowCount;
        bool inProc;      // DONEINPROC instead of DONE
        bool returned;    // RETURN seen
        int returnStatus;
        int tranCount;
        static readonly byte[] TranDescriptor = { 1, 0, 0, 0, 0, 0, 0, 0 };

        public Session(Backend backend, TdsWriter w) { this.backend = backend; this.w = w; }

        public void Dispose() { pg?.Dispose(); }

        string loginDatabase;

        /// <summary>What sp_reset_connection does: back to the login's database, no open transaction or variables.</summary>
        public void Reset()
        {
            if (tranCount > 0) { Exec("ROLLBACK"); tranCount = 0; }
            vars.Clear(); tableVars.Clear();
            if (!string.Equals(Database, loginDatabase, StringComparison.OrdinalIgnoreCase)) Use(loginDatabase);
        }

        public void Use(string db, bool announce = true)
        {
            if (!announce && loginDatabase == null) loginDatabase = db;
            var real = backend.Ensure(db);
            var old = Database;
            pg?.Dispose();
            pg = new NpgsqlConnection(backend.ConnectionString(real));
            pg.Open();
            Database = real;
            if (announce) w.EnvChange(1, real, old ?? "");
        }

        string Name(string n) => backend.Names(Database, pg).TryGetValue(n, out var r) ? r : null;

        string GlobalVar(string n)
        {
            switch (n)
            {
                case "ROWCOUNT": return rowCount.ToString();
                case "IDENTITY": return "scope_identity()";
                case "VERSION": return "'Microsoft SQL Server 2016 (SqlServerStandIn over ' || version() || ')'";
                case "TRANCOUNT": return tranCount.ToString();
                case "SPID": return "pg_backend_pid()";
                case "ERROR": return "0";
                case "SERVERNAME": return "'SqlServerStandIn'";
                case "FETCH_STATUS": return "-1";
                default: return "NULL";
            }
        }

        // ---------------------------------------------------------------- entry points

        /// <summary>Runs a SQL batch message; false (and LastError) when it stopped on an error.</summary>
        string batchText;   // the text of the batch being run: CREATE PROCEDURE keeps it as written

        public bool RunBatch(string sql)
        {
            batchText = sql;
            bool ok = Guard(() => RunStatements(Translator.Split(Translator.Tokenize(sql))));
            w.Done(ok ? (ushort)0 : TdsWriter.Error, 0, 0xFD, 0);
            return ok;
        }

        bool Guard(Action a)
        {
            try { a(); return true; }
            catch (Exception e)
            {
                var err = e as SqlError ?? new SqlError(e is PostgresException pe ? pe.MessageText : e.Message, e is PostgresException pe2 ? PgNumber(pe2.SqlState) : 50000);
                LastError = err.Message;
                w.Message(true, err.Number, err.Class, err.Message);
                if (tranCount > 0 && pg.FullState == ConnectionState.Open && e is PostgresException)
                    try { Exec("ROLLBACK"); tranCount = 0; w.EnvChange(10, new byte[0], TranDescriptor); } catch { }
                return false;
            }
        }

        static int PgNumber(string state)
        {
            switch (state)
            {
                case "23505": return 2627;   // unique violation
                case "23503": return 547;    // foreign key
                case "23502": return 515;    // not null
                case "42P01": return 208;    // invalid object name
                case "42703": return 207;    // invalid column name
                case "42P04": return 1801;   // database exists
                case "42P07": return 2714;   // object exists
                default: return 50000;
            }
        }

        public void RunRpc(TdsReader r)
        {
            while (!r.AtEnd)
            {
                ushort nameLen = r.UShort(); string proc; int procId = 0;
                if (nameLen == 0xFFFF) { procId = r.UShort(); proc = procId == 10 ? "sp_executesql" : "#" + procId; }
                else proc = r.Unicode(nameLen);
                r.UShort();
                var ps = new List<(string name, bool output, TdsType type, object value)>();
                while (!r.AtEnd && r.Peek != 0xFF && r.Peek != 0x80)
                {
                    string n = r.BVarChar(); byte status = r.Byte();
                    var v = r.Value(out var t);
                    ps.Add((n, (status & 1) != 0, t, v));
                }
                if (!r.AtEnd) r.Byte();
                inProc = true; returnStatus = 0;
                Dictionary<string, object> outputs = null;
                bool ok = Guard(() =>
                {
                    if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        batchText = (string)ps[0].value;
                        var args = ps.Skip(2).ToDictionary(p => p.name.TrimStart('@'), p => p.value, StringComparer.OrdinalIgnoreCase);
                        outputs = WithVars(args, () => RunStatements(Translator.Split(Translator.Tokenize((string)ps[0].value))));
                    }
                    else
                    {
                        var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase); var positional = new List<object>();
                        foreach (var p in ps) if (string.IsNullOrEmpty(p.name)) positional.Add(p.value); else named[p.name.TrimStart('@')] = p.value;
                        outputs = CallProcedure(proc, named, positional);
                    }
                });
                inProc = false;
                if (ok && !proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) w.ReturnStatus(returnStatus);
                if (ok && outputs != null)
                    for (int i = 0; i < ps.Count; i++)
                        if (ps[i].output)
                        {
                            outputs.TryGetValue(ps[i].name.TrimStart('@'), out var v);
                            w.ReturnValue((ushort)i, ps[i].name, ps[i].type, Coerce(v, ps[i].type));
                        }
                w.Done(ok ? (ushort)0 : TdsWriter.Error, 0, 0xFE, 0);
                if (!ok) return;
            }
        }

        static object Coerce(object v, TdsType t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            switch (t.Type)
            {
                case Tds.IntN: case Tds.BitN: case Tds.FltN: case Tds.DecimalN: case Tds.NumericN: case Tds.MoneyN:
                    return v is bool b ? (b ? 1 : 0) : v;
                case Tds.Guid: return v is Guid ? v : new Guid(v.ToString());
                default: return v;
            }
        }

        public void RunTransactionRequest(ushort type)
        {
            bool ok = Guard(() =>
            {
                switch (type)
                {
                    case 5: Exec("BEGIN"); tranCount = 1; w.EnvChange(8, TranDescriptor, new byte[0]); break;
                    case 7: Exec("COMMIT"); tranCount = 0; w.EnvChange(9, new byte[0], TranDescriptor); break;
                    case 8: Exec("ROLLBACK"); tranCount = 0; w.EnvChange(10, new byte[0], TranDescriptor); break;
                    case 9: break;
                    default: throw new SqlError("Distributed transactions are not supported by the stand-in.");
                }
            });
            w.Done(ok ? (ushort)0 : TdsWriter.Error, 0);
        }

        void Exec(string sql) { using (var c = new NpgsqlCommand(sql, pg) { CommandTimeout = 0 }) c.ExecuteNonQuery(); }

        Dictionary<string, object> WithVars(Dictionary<string, object> scope, Action a)
        {
            var saved = vars; var savedReturned = returned;
            vars = new Dictionary<string, object>(scope, StringComparer.OrdinalIgnoreCase);
            try { a(); return vars; }
            finally { vars = saved; returned = savedReturned; }
        }

        // ---------------------------------------------------------------- statements and blocks

        void RunStatements(List<List<Tok>> stmts)
        {
            for (int i = 0; i < stmts.Count && !returned;) i = RunUnit(stmts, i, true);
        }

        /// <summary>Runs (or, with run false, skips) the statement or block at i; returns the index after it.</summary>
        int RunUnit(List<List<Tok>> s, int i, bool run)
        {
            var st = s[i];
            if (st[0].Is("BEGIN") && (st.Count == 1 || st[1].Is("TRY")))
            {
                i++;
                while (i < s.Count && !s[i][0].Is("END")) i = RunUnit(s, i, run && !returned);
                i++;
                if (i < s.Count && s[i][0].Is("BEGIN") && s[i].Count > 1 && s[i][1].Is("CATCH")) { i++; while (i < s.Count && !s[i][0].Is("END")) i = RunUnit(s, i, false); i++; }
                return i;
            }
            if (st[0].Is("IF"))
            {
                bool cond = run && Condition(st.Skip(1).ToList());
                i = RunUnit(s, i + 1, run && cond);
                if (i < s.Count && s[i][0].Is("ELSE"))
                {
                    if (s[i].Count > 1) { if (run && !cond) RunOne(s[i].Skip(1).ToList()); return i + 1; }
                    return RunUnit(s, i + 1, run && !cond);
                }
                return i;
            }
            if (st[0].Is("WHILE"))
            {
                int end = RunUnit(s, i + 1, false);
                for (int guard = 0; run && !returned && Condition(st.Skip(1).ToList()) && guard < 1000000; guard++) RunUnit(s, i + 1, true);
                return end;
            }
            if (run) RunOne(st);
            return i + 1;
        }

        bool Condition(List<Tok> cond)
        {
            var r = Query("SELECT CASE WHEN " + Translate(cond) + " THEN 1 ELSE 0 END");
            return Convert.ToInt32(r) == 1;
        }

        string Translate(List<Tok> t) => Translator.Translate(t, Name, GlobalVar);

        object Query(string sql)
        {
            using (var c = Command(sql)) return c.ExecuteScalar();
        }

        static readonly bool log = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_LOG") != null;

        NpgsqlCommand Command(string sql)
        {
            if (log) Console.Error.WriteLine("[pg] " + sql);
            var c = new NpgsqlCommand(sql, pg) { CommandTimeout = 0 };   // the client's own timeout sends an attention
            foreach (var v in vars)
            {
                var p = new NpgsqlParameter(v.Key, v.Value ?? DBNull.Value);
                // strings (and GUIDs, which T-SQL compares with strings) go untyped: PostgreSQL takes the type from
                // where they are used, as T-SQL converts them implicitly
                if (v.Value is Guid g) p.Value = g.ToString();
                if (v.Value == null || v.Value is DBNull || v.Value is string || v.Value is Guid) p.NpgsqlDbType = NpgsqlDbType.Unknown;
                else if (v.Value is byte b) p.Value = (short)b;
                c.Parameters.Add(p);
            }
            return c;
        }

        static readonly HashSet<string> Statements = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "MERGE", "VALUES", "TABLE", "EXPLAIN", "ANALYZE", "VACUUM" };

        static string Words(List<Tok> t, int from) => string.Join(" ", t.Skip(from).Select(x => x.Text));

        readonly HashSet<string> tableVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // the statement's names as it spells them (an alias after AS first): result columns come back so,
        // since the catalog keeps one spelling per database (006 has both ID and Id)
        Dictionary<string, string> written;

        void RunOne(List<Tok> t)
        {
            written = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int k = 0; k < t.Count; k++)
                if (t[k].IsName && (k > 0 && t[k - 1].Is("AS") || !written.ContainsKey(t[k].Text))) written[t[k].Text] = t[k].Text;
            // table variables are temporary tables
            if (tableVars.Count > 0) t = t.Select(x => x.Kind == TK.Var && tableVars.Contains(x.Text) ? new Tok(TK.Quoted, "tv_" + x.Text.Substring(1)) : x).ToList();
            if (t[0].Is("DECLARE") && t.Count > 2 && t[1].Kind == TK.Var && t[2].Is("TABLE"))
            {
                Exec("DROP TABLE IF EXISTS pg_temp." + Translator.Quote("tv_" + t[1].Text.Substring(1)));
                RunSql("CREATE TEMP TABLE " + Translate(new[] { new Tok(TK.Quoted, "tv_" + t[1].Text.Substring(1)) }.Concat(t.Skip(3)).ToList()));
                tableVars.Add(t[1].Text); return;
            }
            int output = t[0].Is("INSERT") ? t.FindIndex(x => x.Is("OUTPUT")) : -1;
            if (output > 0)
            {   // INSERT ... OUTPUT inserted.x [INTO target] VALUES/SELECT ...: RETURNING, through a CTE when INTO
                int into = t.FindIndex(output, x => x.Is("INTO")), body = t.FindIndex(output, x => x.Is("VALUES") || x.Is("SELECT"));
                var cols = t.GetRange(output + 1, (into > 0 && into < body ? into : body) - output - 1).Where((x, k) => true).ToList();
                cols = cols.Where((x, k) => !(x.Is("inserted") && k + 1 < cols.Count && cols[k + 1].IsSym(".")) && !(x.IsSym(".") && k > 0 && cols[k - 1].Is("inserted"))).ToList();
                string insert = Translate(t.Take(output).Concat(t.Skip(body)).ToList()) + " RETURNING " + Translate(cols);
                RunSql(into > 0 && into < body ? "WITH _inserted AS (" + insert + ") INSERT INTO " + Translate(t.GetRange(into + 1, body - into - 1)) + " SELECT * FROM _inserted" : insert);
                return;
            }
            string first = t[0].Up, second = t.Count > 1 ? t[1].Up : "";
            switch (first)
            {
                case "USE": Use(t[1].Text); Done(0, -1); return;
                case "PRINT": w.Message(false, 0, 0, Convert.ToString(Query("SELECT (" + Translate(t.Skip(1).ToList()) + ")::text"))); return;
                case "RETURN":
                    if (t.Count > 1) returnStatus = Convert.ToInt32(Query("SELECT " + Translate(t.Skip(1).ToList())));
                    returned = true; return;
                case "RAISERROR":
                    {
                        var args = Translator.Args(t, 1);
                        throw new SqlError(Convert.ToString(Query("SELECT " + Translate(args[0]))), 50000, (byte)Convert.ToInt32(Query("SELECT " + Translate(args[1]))));
                    }
                case "THROW":
                    {
                        var args = Translator.Split(t.Skip(1).ToList());
                        var parts = new List<List<Tok>> { new List<Tok>() };
                        foreach (var x in t.Skip(1)) if (x.IsSym(",")) parts.Add(new List<Tok>()); else parts[parts.Count - 1].Add(x);
                        throw new SqlError(parts.Count > 1 ? Convert.ToString(Query("SELECT " + Translate(parts[1]))) : "THROW", Convert.ToInt32(Query("SELECT " + Translate(parts[0]))));
                    }
                case "BEGIN":
                    if (second == "TRAN" || second == "TRANSACTION") { if (tranCount++ == 0) Exec("BEGIN"); }
                    Done(0, -1); return;
                case "COMMIT": if (tranCount > 0 && --tranCount == 0) Exec("COMMIT"); Done(0, -1); return;
                case "ROLLBACK": if (tranCount > 0) Exec("ROLLBACK"); tranCount = 0; Done(0, -1); return;
                case "DECLARE":
                    {
                        var parts = new List<List<Tok>> { new List<Tok>() }; int d = 0;
                        foreach (var x in t.Skip(1)) { if (x.IsSym("(")) d++; if (x.IsSym(")")) d--; if (d == 0 && x.IsSym(",")) parts.Add(new List<Tok>()); else parts[parts.Count - 1].Add(x); }
                        foreach (var p in parts)
                        {
                            if (p.Count == 0 || p[0].Kind != TK.Var) continue;
                            int eq = p.FindIndex(x => x.IsSym("="));
                            var typeToks = p.Skip(1).Take((eq < 0 ? p.Count : eq) - 1).ToList();
                            vars[p[0].Text.Substring(1)] = eq < 0 ? DBNull.Value : Evaluate(p.Skip(eq + 1).ToList(), typeToks);
                        }
                        return;
                    }
                case "SET":
                    if (t[1].Kind == TK.Var && t.Count > 3)
                    {
                        string op = t[2].Text; var expr = t.Skip(3).ToList();
                        if (op != "=") { expr = new List<Tok> { t[1], new Tok(TK.Sym, op.Substring(0, 1)), new Tok(TK.Sym, "(") }; expr.AddRange(t.Skip(3)); expr.Add(new Tok(TK.Sym, ")")); }
                        vars[t[1].Text.Substring(1)] = Evaluate(expr, null);
                    }
                    return;   // SET NOCOUNT, ANSI_NULLS, IDENTITY_INSERT...: nothing to do in PostgreSQL
                case "EXEC": case "EXECUTE": RunExec(t); return;
                case "CREATE": case "ALTER":
                    if (second == "LOGIN" || second == "USER") { Done(0, -1); return; }   // sign-in is not rebuilt: any login passes
                    if (second == "DATABASE") { if (first == "CREATE") { if (backend.Ensure(t[2].Text, false) != null) throw new SqlError("Database '" + t[2].Text + "' already exists. Choose a different database name.", 1801); backend.Ensure(t[2].Text); } Done(0, -1); return; }
                    if (second == "PROC" || second == "PROCEDURE" || (second == "OR" && t.Count > 3 && t[3].Up.StartsWith("PROC"))) { SaveProcedure(t); Done(0, -1); return; }
                    if (first == "ALTER" && second == "TABLE" && t.FindIndex(x => x.Is("ALTER")) is int ac && ac > 0 && t[ac + 1].Is("COLUMN")) { AlterColumn(t, ac); return; }
                    if (second == "INDEX" || second == "UNIQUE") { RunSql(Translate(IndexNamed(t))); backend.Names(Database, pg, true); return; }
                    break;
                case "DROP":
                    if (second == "DATABASE") { backend.Drop(backend.Ensure(t[2].Text, false) ?? throw new SqlError("Cannot drop the database '" + t[2].Text + "', because it does not exist.", 3701)); Done(0, -1); return; }
                    if (second == "PROC" || second == "PROCEDURE")
                    {
                        bool ifExists = t[2].Is("IF");
                        using (var c = new NpgsqlCommand("DELETE FROM dbo.__procedures WHERE name = @n", pg)) { c.Parameters.AddWithValue("n", ProcName(t, ifExists ? 4 : 2, out _)); if (c.ExecuteNonQuery() == 0 && !ifExists) throw new SqlError("Cannot drop the procedure, because it does not exist.", 3701); }
                        Done(0, -1); return;
                    }
                    if (second == "INDEX") { RunSql(Translate(IndexNamed(t))); return; }
                    break;
                case "BACKUP": Backup(t); return;
                case "RECONFIGURE": case "GRANT": case "DENY": case "REVOKE": case "CHECKPOINT": case "DBCC": Done(0, -1); return;
                case "DELETE":
                    if (second == "TOP")
                    {   // DELETE TOP (n) FROM t WHERE c: PostgreSQL takes the limit in a subquery on ctid
                        int close = t[2].IsSym("(") ? Translator.Match(t, 2) : 2, from = close + 1 + (t[close + 1].Is("FROM") ? 1 : 0);
                        int where = t.FindIndex(x => x.Is("WHERE")); if (where < 0) where = t.Count;
                        string table = Translate(t.GetRange(from, where - from)), cond = where < t.Count ? Translate(t.Skip(where).ToList()) : "";
                        string n = Translate(t.GetRange(t[2].IsSym("(") ? 3 : 2, t[2].IsSym("(") ? close - 3 : 1));
                        RunSql("DELETE FROM " + table + " WHERE ctid IN (SELECT ctid FROM " + table + " " + cond + " LIMIT " + n + ")");
                        return;
                    }
                    break;
                case "SELECT":
                    if (t.Count > 2 && t[1].Kind == TK.Var && t[2].IsSym("=")) { SelectInto(t); return; }
                    break;
            }
            if (t[0].Kind == TK.Word && !Translator.Keywords.Contains(first) && !Statements.Contains(first))
            {   // a batch may call a procedure by its name alone
                RunExec(new[] { new Tok(TK.Word, "EXEC") }.Concat(t).ToList()); return;
            }
            RunSql(Translate(t));
            if (first == "CREATE" || first == "ALTER" || first == "DROP") backend.Names(Database, pg, true);
        }

        /// <summary>PostgreSQL index names are per schema, not per table: the table's name is added to them.</summary>
        List<Tok> IndexNamed(List<Tok> t)
        {
            int on = t.FindIndex(x => x.Is("ON")); int idx = t.FindIndex(x => x.Is("INDEX"));
            if (on < 0 || idx < 0) return t;
            var table = t.Skip(on + 1).Where(x => x.IsName).Take(3).Last(x => x.Kind == TK.Quoted || x.Kind == TK.Word);
            int tableEnd = on + 1; while (tableEnd + 1 < t.Count && (t[tableEnd + 1].IsSym(".") || t[tableEnd].IsSym("."))) tableEnd++;
            var tableName = t[tableEnd].Text;
            var n = new Tok(TK.Quoted, tableName + "_" + t[idx + 1].Text);
            var r = new List<Tok>(t); r[idx + 1] = n;
            if (t[0].Is("DROP")) { r = r.Take(on).ToList(); r.Insert(idx + 1, new Tok(TK.Word, "IF")); r.Insert(idx + 2, new Tok(TK.Word, "EXISTS")); r[idx + 3] = new Tok(TK.Quoted, tableName + "_" + t[idx + 1].Text); }
            return r;
        }

        void AlterColumn(List<Tok> t, int ac)
        {
            var head = Translate(t.Take(ac).ToList());
            string col = Translate(new List<Tok> { t[ac + 2] });
            var rest = t.Skip(ac + 3).ToList();
            bool notNull = rest.Count >= 2 && rest[rest.Count - 2].Is("NOT") && rest[rest.Count - 1].Is("NULL");
            bool isNull = !notNull && rest.Count >= 1 && rest[rest.Count - 1].Is("NULL");
            var typeToks = rest.Take(rest.Count - (notNull ? 2 : isNull ? 1 : 0)).ToList();
            string type = Translate(new[] { new Tok(TK.Word, "AS") }.Concat(typeToks).ToList()).Substring(2).Trim();
            RunSql(head + " ALTER COLUMN " + col + " TYPE " + type + " USING " + col + "::" + type + ", ALTER COLUMN " + col + (notNull ? " SET NOT NULL" : " DROP NOT NULL"));
        }

        object Evaluate(List<Tok> expr, List<Tok> type)
        {
            if (expr.Count > 0 && expr[0].IsSym("(") && expr.Count > 1 && expr[1].Is("SELECT") && Translator.Match(expr, 0) == expr.Count - 1)
                expr = expr.Skip(1).Take(expr.Count - 2).ToList();
            string sql = expr.Count > 0 && expr[0].Is("SELECT") ? Translate(expr) : "SELECT " + Translate(expr);
            if (type != null && type.Count > 0 && !type[0].Is("TABLE"))
            {
                string pgType = Translate(new[] { new Tok(TK.Word, "AS") }.Concat(type).ToList()).Substring(2).Trim();
                sql = "SELECT CAST((" + sql + ") AS " + pgType + ")";
            }
            var v = Query(sql);
            return v ?? DBNull.Value;
        }

        /// <summary>SELECT @a = x, @b = y FROM ...: the variables take the last row's values.</summary>
        void SelectInto(List<Tok> t)
        {
            var items = new List<string>(); var cols = new List<Tok>(); var targets = new List<string>(); int d = 0, i = 1;
            for (; i < t.Count; i++)
            {
                var x = t[i];
                if (x.IsSym("(")) d++; if (x.IsSym(")")) d--;
                if (d == 0 && (x.Is("FROM") || x.Is("WHERE") || x.Is("ORDER") || x.Is("GROUP"))) break;
                if (d == 0 && x.IsSym(",")) { items.Add(Translate(cols)); cols = new List<Tok>(); continue; }
                if (cols.Count == 0 && x.Kind == TK.Var && i + 1 < t.Count && t[i + 1].IsSym("=")) { targets.Add(x.Text.Substring(1)); i++; continue; }
                cols.Add(x);
            }
            items.Add(Translate(cols));
            string sql = "SELECT " + string.Join(", ", items) + (i < t.Count ? " " + Translate(t.Skip(i).ToList()) : "");
            using (var c = Command(sql)) using (var r = c.ExecuteReader())
                while (r.Read()) for (int k = 0; k < targets.Count; k++) vars[targets[k]] = r.GetValue(k);
        }

        // ---------------------------------------------------------------- running SQL on PostgreSQL

        void Done(long count, int curCmd)
        {
            ushort status = (ushort)(TdsWriter.More | (count >= 0 && curCmd > 0 ? TdsWriter.Count : 0));
            w.Done(status, Math.Max(0, count), inProc ? (byte)0xFF : (byte)0xFD, (ushort)Math.Max(0, curCmd));
        }

        void RunSql(string sql)
        {
            using (var c = Command(sql))
            using (var r = c.ExecuteReader())
            {
                do
                {
                    if (r.FieldCount > 0)
                    {
                        var schema = r.GetColumnSchema();
                        var cols = new List<KeyValuePair<string, TdsType>>();
                        for (int i = 0; i < r.FieldCount; i++) cols.Add(new KeyValuePair<string, TdsType>(r.GetName(i) == "?column?" ? "" : written != null && written.TryGetValue(r.GetName(i), out var spelled) ? spelled : r.GetName(i), ColumnType(r, schema[i], i)));
                        w.ColMetadata(cols);
                        long n = 0; var values = new object[cols.Count];
                        while (r.Read())
                        {
                            for (int i = 0; i < values.Length; i++)
                                values[i] = r.IsDBNull(i) ? DBNull.Value : cols[i].Value.Type == Tds.DateTimeOffsetN ? r.GetFieldValue<DateTimeOffset>(i) : r.GetValue(i);
                            w.Row(cols, values); n++;
                        }
                        rowCount = n; Done(n, 0xC1);
                    }
                    else
                    {
                        rowCount = Math.Max(0, r.RecordsAffected);
                        string verb = sql.StartsWith("WITH _inserted") ? "INSERT" : sql.TrimStart().Split(' ')[0].ToUpperInvariant();
                        Done(r.RecordsAffected, verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : verb == "UPDATE" ? 0xC5 : 0);
                    }
                } while (r.NextResult());
            }
        }

        static TdsType ColumnType(NpgsqlDataReader r, Npgsql.Schema.NpgsqlDbColumn col, int i)
        {
            string name = r.GetDataTypeName(i);
            if (name == "date") return new TdsType { Type = Tds.DateN };
            if (name.StartsWith("timestamp with")) return new TdsType { Type = Tds.DateTimeOffsetN, Scale = 7 };
            if (name.StartsWith("timestamp") && col.NumericPrecision == 3) return new TdsType { Type = Tds.DateTimN, Length = 8 };
            var t = TdsType.For(r.GetFieldType(i), col.NumericScale ?? -1);
            if (t.Type == Tds.NVarChar && col.ColumnSize > 0 && col.ColumnSize <= 4000) t.Length = col.ColumnSize.Value * 2;   // nvarchar(n)
            if (t.Type == Tds.DecimalN && col.NumericPrecision > 0 && col.NumericPrecision <= 38) t.Precision = (byte)col.NumericPrecision.Value;
            return t;
        }

        // ---------------------------------------------------------------- EXEC and stored procedures

        void RunExec(List<Tok> t)
        {
            int i = 1; string retVar = null;
            if (t[i].Kind == TK.Var && t.Count > i + 1 && t[i + 1].IsSym("=")) { retVar = t[i].Text.Substring(1); i += 2; }
            if (t[i].IsSym("("))
            {
                var sql = Convert.ToString(Evaluate(t.Skip(i).ToList(), null));
                RunStatements(Translator.Split(Translator.Tokenize(sql))); return;
            }
            string proc = ProcName(t, i, out int next);
            var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase); var positional = new List<object>();
            var outMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var parts = new List<List<Tok>>(); if (next < t.Count) parts.Add(new List<Tok>());
            int d = 0;
            foreach (var x in t.Skip(next)) { if (x.IsSym("(")) d++; if (x.IsSym(")")) d--; if (d == 0 && x.IsSym(",")) parts.Add(new List<Tok>()); else parts[parts.Count - 1].Add(x); }
            foreach (var p0 in parts)
            {
                var p = p0; string pname = null;
                if (p.Count > 2 && p[0].Kind == TK.Var && p[1].IsSym("=")) { pname = p[0].Text.Substring(1); p = p.Skip(2).ToList(); }
                if (p.Count > 1 && (p[p.Count - 1].Is("OUTPUT") || p[p.Count - 1].Is("OUT"))) { p = p.Take(p.Count - 1).ToList(); if (p[0].Kind == TK.Var) outMap[pname ?? "#" + positional.Count] = p[0].Text.Substring(1); }
                if (p.Count == 1 && p[0].Is("DEFAULT")) continue;
                object v = p.Count == 1 && (p[0].Kind == TK.Quoted || (p[0].Kind == TK.Word && !p[0].Is("NULL"))) ? p[0].Text : Evaluate(p, null);
                if (pname != null) named[pname] = v; else positional.Add(v);
            }
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var sql = Convert.ToString(positional.Count > 0 ? positional[0] : named["stmt"]);
                var args = named.Where(kv => !kv.Key.Equals("stmt", StringComparison.OrdinalIgnoreCase) && !kv.Key.Equals("params", StringComparison.OrdinalIgnoreCase)).ToDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);
                var o = WithVars(args, () => RunStatements(Translator.Split(Translator.Tokenize(sql))));
                foreach (var m in outMap) if (o.TryGetValue(m.Key, out var v)) vars[m.Value] = v;
                return;
            }
            var outs = CallProcedure(proc, named, positional);
            foreach (var m in outMap)
            {
                string key = m.Key.StartsWith("#") ? (int.Parse(m.Key.Substring(1)) < paramOrder.Count ? paramOrder[int.Parse(m.Key.Substring(1))] : "") : m.Key;
                if (outs.TryGetValue(key, out var v)) vars[m.Value] = v;
            }
            if (retVar != null) vars[retVar] = returnStatus;
        }

        static string ProcName(List<Tok> t, int i, out int next)
        {
            string n = t[i].Text; next = i + 1;
            while (next + 1 < t.Count && t[next].IsSym(".")) { n = t[next + 1].Kind == TK.Sym ? n : t[next + 1].Text; next += t[next + 1].IsSym(".") ? 1 : 2; }
            return n.ToLowerInvariant();
        }

        List<string> paramOrder = new List<string>();

        void SaveProcedure(List<Tok> t)
        {
            int at = t.FindIndex(x => x.Up.StartsWith("PROC"));
            string name = ProcName(t, at + 1, out _);
            var m = batchText == null ? null : System.Text.RegularExpressions.Regex.Match(batchText, @"\b(CREATE|ALTER)\s+(OR\s+ALTER\s+)?PROC(EDURE)?\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string text = m != null && m.Success ? "CREATE PROCEDURE" + batchText.Substring(m.Index + m.Length) : "CREATE PROCEDURE " + string.Join(" ", t.Skip(at + 1).Select(Render));
            using (var c = new NpgsqlCommand("INSERT INTO dbo.__procedures (name, definition) VALUES (@n, @d) ON CONFLICT (name) DO UPDATE SET definition = @d", pg))
            {
                c.Parameters.AddWithValue("n", name); c.Parameters.AddWithValue("d", text);
                c.ExecuteNonQuery();
            }
        }

        static string Render(Tok x) => x.Kind == TK.Str ? "N'" + x.Text.Replace("'", "''") + "'" : x.Kind == TK.Quoted ? "[" + x.Text.Replace("]", "]]") + "]" : x.Kind == TK.Hex ? "0x" + x.Text : x.Text;

        string ProcedureText(string name)
        {
            using (var c = new NpgsqlCommand("SELECT definition FROM dbo.__procedures WHERE name = @n", pg))
            { c.Parameters.AddWithValue("n", name); return c.ExecuteScalar() as string; }
        }

        Dictionary<string, object> CallProcedure(string name, Dictionary<string, object> named, List<object> positional)
        {
            switch (name)
            {
                case "sp_helptext":
                    {
                        var text = ProcedureText(ProcName(Translator.Tokenize(Convert.ToString(positional.Count > 0 ? positional[0] : named["objname"])), 0, out _))
                            ?? throw new SqlError("The object does not exist in database '" + Database + "' or is invalid for this operation.", 15009);
                        var cols = new List<KeyValuePair<string, TdsType>> { new KeyValuePair<string, TdsType>("Text", new TdsType { Type = Tds.NVarChar, Length = 510 }) };
                        w.ColMetadata(cols); var lines = text.Split('\n');
                        foreach (var l in lines) w.Row(cols, new object[] { l + "\n" });
                        Done(lines.Length, 0xC1); return new Dictionary<string, object>();
                    }
                case "sp_configure": case "sp_addsrvrolemember": case "sp_addrolemember": case "sp_set_session_context":
                    Done(0, -1); return new Dictionary<string, object>();
                case "xp_cmdshell":
                    {
                        var cols = new List<KeyValuePair<string, TdsType>> { new KeyValuePair<string, TdsType>("output", new TdsType { Type = Tds.NVarChar, Length = 510 }) };
                        w.ColMetadata(cols); w.Row(cols, new object[] { DBNull.Value }); Done(1, 0xC1);
                        return new Dictionary<string, object>();
                    }
            }
            var def = ProcedureText(name) ?? throw new SqlError("Could not find stored procedure '" + name + "'.", 2812);
            var toks = Translator.Tokenize(def);
            int i = 2; ProcName(toks, i, out i);
            bool paren = i < toks.Count && toks[i].IsSym("("); if (paren) i++;
            var scope = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var outputs = new List<string>(); int pos = 0; paramOrder = new List<string>();
            while (i < toks.Count && toks[i].Kind == TK.Var)
            {
                string pn = toks[i].Text.Substring(1); int start = i + 1, d = 0; paramOrder.Add(pn);
                while (i < toks.Count && !(d == 0 && (toks[i].IsSym(",") || toks[i].Is("AS") || toks[i].Is("WITH") || (paren && toks[i].IsSym(")"))))) { if (toks[i].IsSym("(")) d++; if (toks[i].IsSym(")")) d--; i++; }
                var decl = toks.GetRange(start, i - start);
                if (decl.Count > 0 && (decl.Last().Is("OUTPUT") || decl.Last().Is("OUT"))) { outputs.Add(pn); decl.RemoveAt(decl.Count - 1); }
                int eq = decl.FindIndex(x => x.IsSym("="));
                var type = decl.Take(eq < 0 ? decl.Count : eq).ToList();
                object v = named.TryGetValue(pn, out var nv) ? nv : pos < positional.Count ? positional[pos] : eq >= 0 ? Evaluate(decl.Skip(eq + 1).ToList(), null) : throw new SqlError("Procedure or function '" + name + "' expects parameter '@" + pn + "', which was not supplied.", 201);
                pos++;
                scope[pn] = v is DBNull || v == null ? DBNull.Value : Evaluate(new List<Tok> { new Tok(TK.Var, "@__v") }, type, v);
                if (i < toks.Count && toks[i].IsSym(",")) i++;
            }
            if (paren && toks[i].IsSym(")")) i++;
            while (i < toks.Count && !toks[i].Is("AS")) i++;
            var body = toks.Skip(i + 1).ToList();
            return WithVars(scope, () => { returnStatus = 0; RunStatements(Translator.Split(body)); });
        }

        object Evaluate(List<Tok> expr, List<Tok> type, object value)
        {
            vars["__v"] = value;
            try { return Evaluate(expr, type); } finally { vars.Remove("__v"); }
        }

        /// <summary>BACKUP DATABASE x TO DISK = 'file': a pg_dump of the database into that file.</summary>
        void Backup(List<Tok> t)
        {
            int eq = t.FindIndex(x => x.IsSym("="));
            string db = t[2].Kind == TK.Var ? Convert.ToString(vars[t[2].Text.Substring(1)]) : t[2].Text;
            string file = Convert.ToString(Evaluate(t.Skip(eq + 1).TakeWhile(x => !x.Is("WITH")).ToList(), null));
            var b = new NpgsqlConnectionStringBuilder(backend.ConnectionString(backend.Ensure(db, false) ?? throw new SqlError("Database '" + db + "' does not exist.", 911)));
            var psi = new ProcessStartInfo("pg_dump", "-h " + b.Host + " -p " + b.Port + " -U " + b.Username + " -Fc -f \"" + file.Replace("\\", "/") + "\" \"" + b.Database + "\"")
            { UseShellExecute = false, RedirectStandardError = true };
            psi.EnvironmentVariables["PGPASSWORD"] = b.Password;
            using (var p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd(); p.WaitForExit();
                if (p.ExitCode != 0) throw new SqlError("BACKUP DATABASE is terminating abnormally. " + err.Trim(), 3013);
            }
            Done(0, -1);
        }
    }
}
