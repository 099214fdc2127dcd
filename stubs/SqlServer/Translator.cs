// Stand-in for SQL Server: splits T-SQL into tokens and statements and rewrites one statement
// into PostgreSQL (names, types, functions, TOP, APPLY, hints). The T-SQL functions that keep
// their name (GETDATE, LEN, DATEADD...) are defined in each database by Backend.SetupSql, and SUM
// becomes tsql_sum there, which keeps the type of its argument as T-SQL's SUM does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public enum TK { Word, Quoted, Str, Num, Var, Sym, Hex }

    public class Tok
    {
        public TK Kind; public string Text;
        public Tok(TK k, string t) { Kind = k; Text = t; }
        public string Up => Text.ToUpperInvariant();
        public bool Is(string word) => (Kind == TK.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsSym(string s) => Kind == TK.Sym && Text == s;
        public bool IsName => Kind == TK.Quoted || (Kind == TK.Word && !Translator.Keywords.Contains(Up));
        public override string ToString() => Text;
    }

    public static class Translator
    {
        public static readonly HashSet<string> Keywords = new HashSet<string>(("SELECT FROM WHERE AND OR NOT NULL IS IN LIKE BETWEEN AS ON JOIN INNER LEFT RIGHT " +
            "OUTER FULL CROSS APPLY GROUP BY ORDER HAVING UNION ALL DISTINCT TOP INSERT INTO VALUES UPDATE SET DELETE CREATE TABLE ALTER ADD " +
            "CONSTRAINT PRIMARY KEY FOREIGN REFERENCES INDEX UNIQUE CLUSTERED NONCLUSTERED DROP EXISTS CASE WHEN THEN ELSE END ASC DESC WITH " +
            "OFFSET ROWS ROW FETCH NEXT ONLY DEFAULT IDENTITY CHECK COLUMN EXEC EXECUTE DECLARE BEGIN COMMIT ROLLBACK TRAN TRANSACTION IF WHILE " +
            "RETURN PROCEDURE PROC VIEW FUNCTION TRUNCATE USE PRINT OUTPUT OUT CASCADE NO EXCEPT INTERSECT ESCAPE PERCENT OVER PARTITION").Split(' '));

        static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["int"] = "integer", ["integer"] = "integer", ["bigint"] = "bigint", ["smallint"] = "smallint", ["tinyint"] = "smallint",
            ["bit"] = "boolean", ["decimal"] = "numeric", ["numeric"] = "numeric", ["money"] = "numeric(19,4)", ["smallmoney"] = "numeric(10,4)",
            ["float"] = "double precision", ["real"] = "real", ["nvarchar"] = "citext", ["varchar"] = "citext", ["nchar"] = "citext", ["char"] = "citext",
            ["ntext"] = "citext", ["text"] = "citext", ["xml"] = "text", ["sysname"] = "citext", ["sql_variant"] = "text",
            ["datetime"] = "timestamp(3)", ["smalldatetime"] = "timestamp(0)", ["datetime2"] = "timestamp", ["date"] = "date", ["time"] = "time",
            ["datetimeoffset"] = "timestamptz", ["uniqueidentifier"] = "uuid", ["varbinary"] = "bytea", ["binary"] = "bytea", ["image"] = "bytea",
            ["rowversion"] = "bytea", ["timestamp"] = "bytea", ["geography"] = "text",
        };
        // types whose "(n)" stays: the rest drop it. Strings are citext, compared without case as SQL Server's default collation does
        static readonly HashSet<string> TypesWithArgs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "decimal", "numeric" };
        // string functions give text, which compares with case: their results are made citext too
        static readonly HashSet<string> StringFunctions = new HashSet<string>("UPPER LOWER LTRIM RTRIM TRIM LEFT RIGHT SUBSTRING REPLACE CONCAT REVERSE".Split(' '));
        static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        { ["isnull"] = "coalesce", ["count_big"] = "count", ["sum"] = "tsql_sum", ["suser_sname"] = "current_user_name", ["user_name"] = "current_user_name" };

        public static bool IsType(string s) => Types.ContainsKey(s);

        public static List<Tok> Tokenize(string sql)
        {
            var r = new List<Tok>(); int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(sql[i++]); }
                    r.Add(new Tok(TK.Str, sb.ToString())); continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n) { if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(sql[i++]); }
                    r.Add(new Tok(TK.Quoted, sb.ToString())); continue;
                }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int s = i + 2; i = s; while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    r.Add(new Tok(TK.Hex, sql.Substring(s, i - s))); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i; while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.' || ((sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-')))) { if (sql[i] == 'e' || sql[i] == 'E') i++; i++; }
                    r.Add(new Tok(TK.Num, sql.Substring(s, i - s))); continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    int s = i; i++;
                    if (c == '@' && i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#')) i++;
                    r.Add(new Tok(c == '@' ? TK.Var : TK.Word, sql.Substring(s, i - s))); continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "+=" || two == "-=" || two == "::") { r.Add(new Tok(TK.Sym, two)); i += 2; continue; }
                r.Add(new Tok(TK.Sym, c.ToString())); i++;
            }
            return r;
        }

        static readonly HashSet<string> Starters = new HashSet<string>("INSERT UPDATE DELETE CREATE ALTER DROP DECLARE EXEC EXECUTE USE PRINT TRUNCATE IF ELSE WHILE BEGIN END COMMIT ROLLBACK RETURN RAISERROR THROW SET SELECT BACKUP GRANT".Split(' '));

        /// <summary>Cuts a batch into statements: at ';' and at the words that start a statement.</summary>
        public static List<List<Tok>> Split(List<Tok> toks)
        {
            var res = new List<List<Tok>>(); var cur = new List<Tok>(); int depth = 0; int caseDepth = 0;
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (cur.Count > 0 && (cur[0].Is("CREATE") || cur[0].Is("ALTER")) && cur.Count > 1 && (cur[1].Is("PROC") || cur[1].Is("PROCEDURE") || cur[1].Is("FUNCTION") || cur[1].Is("TRIGGER") || cur[1].Is("VIEW")))
                { cur.Add(t); continue; }
                if (t.IsSym("(")) depth++;
                if (t.IsSym(")")) depth--;
                if (t.Is("CASE")) caseDepth++;
                if (t.Is("END") && caseDepth > 0) { caseDepth--; cur.Add(t); continue; }
                if (t.IsSym(";") && depth == 0) { if (cur.Count > 0) res.Add(cur); cur = new List<Tok>(); continue; }
                if (depth == 0 && caseDepth == 0 && cur.Count > 0 && t.Kind == TK.Word && Starters.Contains(t.Up) && StartsHere(cur, toks, i))
                { res.Add(cur); cur = new List<Tok>(); }
                cur.Add(t);
            }
            if (cur.Count > 0) res.Add(cur);
            return res;
        }

        static bool StartsHere(List<Tok> cur, List<Tok> toks, int i)
        {
            var t = toks[i]; var prev = cur[cur.Count - 1]; var first = cur[0];
            if (prev.Is("ON") || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS") || prev.Is("FOR") || prev.Is("NO")) return false;
            if ((first.Is("GRANT") || first.Is("DENY") || first.Is("REVOKE")) && !cur.Any(x => x.Is("TO") || x.Is("FROM"))) return false;
            if (first.Is("BEGIN") && cur.Count == 1 && (t.Is("TRAN") || t.Is("TRANSACTION"))) return false;
            if ((first.Is("IF") || first.Is("WHILE")) && t.Is("SELECT") && cur.Any(x => x.Is("EXISTS")) && cur.Count(x => x.IsSym("(")) > cur.Count(x => x.IsSym(")"))) return false;
            if (t.Is("SET") && (first.Is("UPDATE") || prev.Is("DEFAULT"))) return cur.Any(x => x.Is("SET")) && !first.Is("UPDATE");
            if (t.Is("SET") && first.Is("SET") && cur.Count == 1) return false;
            if (t.Is("SELECT") && first.Is("INSERT") && !cur.Any(x => x.Is("VALUES") || x.Is("SELECT"))) return false;
            if (t.Is("SELECT") && (first.Is("DECLARE") || first.Is("SET")) && prev.IsSym("=")) return false;
            if ((t.Is("DELETE") || t.Is("UPDATE")) && first.Is("CREATE")) return false;
            if (t.Is("ELSE") && first.Is("CASE")) return false;
            if ((t.Is("END") || t.Is("ELSE")) && cur.Count > 0) return true;
            return true;
        }

        /// <summary>Rewrites one statement into PostgreSQL. name maps a name to the case it has in the database.</summary>
        public static string Translate(List<Tok> t, Func<string, string> name, Func<string, string> globalVar)
        {
            // INSERT's column list takes bare column names: drop "table." in front of them
            int open = t.Count > 0 && t[0].Is("INSERT") ? t.FindIndex(x => x.IsSym("(") || x.Is("VALUES") || x.Is("SELECT")) : -1;
            if (open > 0 && t[open].IsSym("("))
            {
                int close = Match(t, open);
                t = t.Where((x, k) => !(k > open && k < close && ((x.IsName && t[k + 1].IsSym(".")) || (x.IsSym(".") && t[k - 1].IsName)))).ToList();
            }
            // column aliases made in this statement (AS x) keep their case where they are used too
            var aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int a = 0; a + 1 < t.Count; a++)
                if (t[a].Is("AS") && t[a + 1].IsName && !(t[a + 1].Kind == TK.Word && Types.ContainsKey(t[a + 1].Text)) && !aliases.ContainsKey(t[a + 1].Text)) aliases[t[a + 1].Text] = t[a + 1].Text;
            if (aliases.Count > 0) { var catalog = name; name = n => catalog(n) ?? (aliases.TryGetValue(n, out var al) ? al : null); }
            var o = new StringBuilder(); var limits = new Stack<KeyValuePair<int, string>>(); int depth = 0;
            var pendingOnTrue = new List<int>(); var suffix = new Dictionary<int, string>();
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i]; var prev = i > 0 ? t[i - 1] : null; var next = i + 1 < t.Count ? t[i + 1] : null;
                string up = k.Up;
                if (k.IsSym("("))
                {
                    depth++;
                    // TOP (n) / CROSS APPLY subquery bookkeeping happens at the word; here only plain parens
                    o.Append("("); continue;
                }
                if (k.IsSym(")"))
                {
                    while (limits.Count > 0 && limits.Peek().Key == depth) o.Append(" LIMIT ").Append(limits.Pop().Value);
                    depth--; o.Append(")");
                    if (suffix.TryGetValue(i, out var sfx)) o.Append(sfx);
                    continue;
                }
                if (k.Kind == TK.Str) { o.Append(" '").Append(k.Text.Replace("'", "''")).Append("'"); continue; }
                if (k.Kind == TK.Hex) { o.Append(" '\\x").Append(k.Text).Append("'::bytea"); continue; }
                if (k.Kind == TK.Num) { o.Append(' ').Append(k.Text); continue; }
                if (k.Kind == TK.Var)
                {
                    if (k.Text.StartsWith("@@")) o.Append(' ').Append(globalVar(k.Text.Substring(2).ToUpperInvariant()));
                    else o.Append(' ').Append(k.Text);
                    continue;
                }
                if (k.Kind == TK.Sym) { o.Append(k.Text == "." || k.Text == "," ? k.Text : " " + k.Text); continue; }
                // three- and four-part names: drop the database (and server) part
                if (k.IsName && next != null && next.IsSym(".") && i + 4 < t.Count && t[i + 2].IsName && t[i + 3].IsSym(".") && t[i + 4].IsName && !(prev != null && prev.IsSym("."))
                    && (t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DROP") || t[0].Is("EXEC") || prev.Is("FROM") || prev.Is("JOIN") || prev.Is("INTO") || prev.Is("UPDATE") || prev.Is("INSERT") || prev.Is("TABLE") || prev.Is("REFERENCES")))
                { if (i + 6 < t.Count && t[i + 5].IsSym(".") && t[i + 6].IsName) i += 2; i += 1; continue; }
                if (k.IsName && next != null && next.IsSym(".") && i + 2 < t.Count && t[i + 2].IsSym(".")) { i += 1; o.Append(" dbo"); continue; }
                // type names: after a column or variable name in DDL/DECLARE, or after AS in CAST
                bool typeSpot = prev != null && (prev.Kind == TK.Var || (prev.Kind == TK.Quoted) || (k.Kind == TK.Word && (prev.Is("AS") || (prev.Kind == TK.Word && prev.IsName))));
                if (typeSpot && Types.ContainsKey(k.Text) && !(prev.Is("AS") && next != null && next.IsSym(".")))
                {
                    o.Append(' ').Append(Types[k.Text]);
                    if (next != null && next.IsSym("("))
                    {
                        int close = Match(t, i + 1);
                        if (TypesWithArgs.Contains(k.Text)) o.Append(string.Concat(t.Skip(i + 1).Take(close - i).Select(x => x.Text)));
                        else if (k.Text.Equals("datetime2", StringComparison.OrdinalIgnoreCase) || k.Text.Equals("time", StringComparison.OrdinalIgnoreCase))
                            o.Append("(").Append(Math.Min(6, int.Parse(t[i + 2].Text))).Append(")");
                        i = close;
                    }
                    continue;
                }
                // the stored procedures are listed by sys.routines (dbo.__procedures), the columns with SQL Server's types by sys.information_schema_columns
                if (k.IsName && k.Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) && i + 2 < t.Count && (t[i + 2].Is("ROUTINES") || t[i + 2].Is("COLUMNS")))
                { o.Append(t[i + 2].Is("ROUTINES") ? " sys.routines" : " sys.information_schema_columns"); i += 2; continue; }
                // STRING_AGG(x, s) WITHIN GROUP (ORDER BY y): PostgreSQL takes the ORDER BY inside the call
                if (up == "WITHIN" && next != null && next.Is("GROUP") && o.Length > 0 && o[o.Length - 1] == ')')
                { int close = Match(t, i + 2); o.Length--; o.Append(' ').Append(Translate(t.GetRange(i + 3, close - i - 3), name, globalVar)).Append(")"); i = close; continue; }
                if (k.Kind == TK.Quoted) { o.Append(' ').Append(Quote(name(k.Text) ?? k.Text)); continue; }
                // words
                if (up == "TOP")
                {
                    string n;
                    if (next.IsSym("(")) { int close = Match(t, i + 1); n = Translate(t.GetRange(i + 2, close - i - 2), name, globalVar); i = close; }
                    else { n = next.Text; i++; }
                    if (i + 1 < t.Count && t[i + 1].Is("PERCENT")) i++;
                    if (prev != null && (prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL"))) limits.Push(new KeyValuePair<int, string>(depth, n));
                    continue;
                }
                if (up == "WITH" && next != null && next.IsSym("(")) { i = Match(t, i + 1); continue; }
                if (k.IsSym("(") == false && up == "NOLOCK") continue;
                if (prev != null && prev.IsSym("(") && next != null && next.IsSym(")") && (up == "NOLOCK" || up == "READUNCOMMITTED" || up == "ROWLOCK" || up == "UPDLOCK")) continue;
                if (up == "CLUSTERED" || up == "NONCLUSTERED") continue;
                if (up == "COLLATE" && next != null) { i++; continue; }
                if ((up == "ON" || up == "TEXTIMAGE_ON") && next != null && next.Kind == TK.Quoted && next.Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
                if (up == "IDENTITY" && !(next != null && next.IsSym("(") && i + 2 < t.Count && t[i + 2].Kind == TK.Sym))
                {
                    if (next != null && next.IsSym("(")) i = Match(t, i + 1);
                    o.Append(" GENERATED BY DEFAULT AS IDENTITY"); continue;
                }
                if ((up == "CROSS" || up == "OUTER") && next != null && next.Is("APPLY"))
                {
                    o.Append(up == "CROSS" ? " CROSS JOIN LATERAL" : " LEFT JOIN LATERAL"); i++;
                    if (up == "OUTER" && i + 1 < t.Count && t[i + 1].IsSym("("))
                    {
                        int close = Match(t, i + 1); int after = close + 1;
                        if (after < t.Count && t[after].Is("AS")) after++;
                        if (after < t.Count && t[after].IsName) after++;
                        pendingOnTrue.Add(after);
                    }
                    continue;
                }
                if ((up == "INSERT" && next != null && !next.Is("INTO")) || (up == "DELETE" && next != null && !next.Is("FROM") && !(prev != null && prev.Is("ON"))))
                { o.Append(' ').Append(up).Append(up == "INSERT" ? " INTO" : " FROM"); continue; }
                if (next != null && next.IsSym("(") && !(prev != null && (prev.Is("INTO") || prev.Is("INSERT") || prev.Is("FROM") || prev.Is("JOIN") || prev.Is("UPDATE") || prev.Is("TABLE") || prev.Is("REFERENCES") || prev.Is("ON") || prev.IsSym("."))))
                {
                    if (up == "CONVERT" || up == "TRY_CONVERT") { i = Convert(t, i, o, name, globalVar); continue; }
                    if (up == "IIF")
                    {
                        var args = Args(t, i + 1); int close = Match(t, i + 1);
                        o.Append(" CASE WHEN ").Append(Translate(args[0], name, globalVar)).Append(" THEN ").Append(Translate(args[1], name, globalVar))
                         .Append(" ELSE ").Append(Translate(args[2], name, globalVar)).Append(" END");
                        i = close; continue;
                    }
                    if ((up == "DATEADD" || up == "DATEDIFF" || up == "DATEPART" || up == "DATENAME") && i + 2 < t.Count && t[i + 2].Kind == TK.Word)
                    { o.Append(' ').Append(up.ToLowerInvariant()).Append("('").Append(t[i + 2].Text.ToLowerInvariant()).Append("'"); i += 2; depth++; continue; }
                    if (StringFunctions.Contains(up)) { o.Append(" CAST(").Append(k.Text); suffix[Match(t, i + 1)] = " AS citext)"; continue; }   // compared without case, as columns are
                    if (up == "COUNT" && !(Match(t, i + 1) + 1 < t.Count && t[Match(t, i + 1) + 1].Is("OVER"))) { o.Append(" CAST(count"); suffix[Match(t, i + 1)] = " AS integer)"; continue; }
                    o.Append(' ').Append(Renamed.TryGetValue(k.Text, out var rn) ? rn : k.Text);
                    continue;
                }
                if (pendingOnTrue.Contains(i)) o.Append(" ON TRUE");
                if (prev != null && prev.Is("NO") && up == "ACTION") { o.Append(" ACTION"); continue; }
                if (prev != null && prev.IsSym(".") && k.Kind == TK.Word) { o.Append(' ').Append(Quote(name(k.Text) ?? k.Text.ToLowerInvariant())); continue; }   // x.Action: a name, even a keyword
                if (k.IsName && !(prev != null && prev.Is("AS")))
                {
                    var real = name(k.Text);
                    bool ddl = (t[0].Is("CREATE") || t[0].Is("ALTER")) && t.Count > 1 && t[1].Is("TABLE");
                    o.Append(' ').Append(real != null ? Quote(real) : ddl ? Quote(k.Text) : k.Text); continue;
                }
                if (k.IsName) { o.Append(' ').Append(Quote(name(k.Text) ?? k.Text)); continue; }
                o.Append(' ').Append(k.Text);
            }
            if (pendingOnTrue.Contains(t.Count)) o.Append(" ON TRUE");
            while (limits.Count > 0) o.Append(" LIMIT ").Append(limits.Pop().Value);
            return o.ToString().Trim();
        }

        public static string Quote(string s) => s == null ? null : "\"" + s.Replace("\"", "\"\"") + "\"";

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++) { if (t[i].IsSym("(")) d++; else if (t[i].IsSym(")") && --d == 0) return i; }
            return t.Count - 1;
        }

        /// <summary>The comma-separated arguments inside the parenthesis that opens at 'open'.</summary>
        public static List<List<Tok>> Args(List<Tok> t, int open)
        {
            var res = new List<List<Tok>> { new List<Tok>() }; int close = Match(t, open), d = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].IsSym("(")) d++; if (t[i].IsSym(")")) d--;
                if (d == 0 && t[i].IsSym(",")) { res.Add(new List<Tok>()); continue; }
                res[res.Count - 1].Add(t[i]);
            }
            return res;
        }

        static readonly Dictionary<string, string> Styles = new Dictionary<string, string>
        {
            ["101"] = "MM/DD/YYYY", ["102"] = "YYYY.MM.DD", ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY", ["105"] = "DD-MM-YYYY", ["108"] = "HH24:MI:SS",
            ["111"] = "YYYY/MM/DD", ["112"] = "YYYYMMDD", ["120"] = "YYYY-MM-DD HH24:MI:SS", ["20"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS",
            ["21"] = "YYYY-MM-DD HH24:MI:SS.MS", ["23"] = "YYYY-MM-DD", ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", ["127"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
        };

        /// <summary>CONVERT(type, expr[, style]) becomes CAST, or to_char/to_timestamp where a date style is given.</summary>
        static int Convert(List<Tok> t, int i, StringBuilder o, Func<string, string> name, Func<string, string> gv)
        {
            var args = Args(t, i + 1); int close = Match(t, i + 1);
            var typeToks = new List<Tok> { new Tok(TK.Word, "AS") }; typeToks.AddRange(args[0]);
            string type = Translate(typeToks, name, gv).Substring(2).Trim();
            string expr = Translate(args[1], name, gv);
            string style = args.Count > 2 && args[2].Count == 1 ? args[2][0].Text : null;
            bool toText = type == "citext" || type == "text";
            if (style != null && Styles.ContainsKey(style) && toText) o.Append(" to_char(").Append(expr).Append(", '").Append(Styles[style]).Append("')");
            else o.Append(" CAST(").Append(expr).Append(" AS ").Append(type).Append(")");
            return close;
        }
    }
}
