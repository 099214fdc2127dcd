// Stand-in for SQL Server: each SQL Server database is a PostgreSQL database. This file makes
// them (on CREATE DATABASE or first login), defines the T-SQL functions and catalog views they
// need, runs the shipped stored-procedure scripts into them and keeps their names' case.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public class Backend
    {
        readonly string pg;
        readonly string proceduresDir;
        readonly ConcurrentDictionary<string, Dictionary<string, string>> names = new ConcurrentDictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        readonly object createLock = new object();

        public Backend(string postgresConnectionString, string proceduresDir)
        {
            pg = postgresConnectionString;
            this.proceduresDir = proceduresDir;
        }

        public string ConnectionString(string db) => new NpgsqlConnectionStringBuilder(pg) { Database = db, Enlist = false }.ToString();

        /// <summary>The PostgreSQL name of database 'db', made when it does not exist yet, and set up.</summary>
        public string Ensure(string db, bool create = true)
        {
            if (known.TryGetValue(db, out var real)) return real;
            if (settingUp != null && settingUp.Contains(db)) return db;   // the procedures' own session, while they are run in
            lock (createLock)
            {
                if (known.TryGetValue(db, out real)) return real;
                return EnsureUncached(db, create);
            }
        }

        [ThreadStatic] static HashSet<string> settingUp;
        readonly ConcurrentDictionary<string, string> known = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        string EnsureUncached(string db, bool create)
        {
            using (var c = new NpgsqlConnection(ConnectionString("postgres")))
            {
                c.Open();
                var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@n)", c);
                cmd.Parameters.AddWithValue("n", db);
                if (cmd.ExecuteScalar() is string existing) db = existing;
                else if (!create) return null;
                else new NpgsqlCommand("CREATE DATABASE " + Translator.Quote(db), c).ExecuteNonQuery();
            }
            // the setup and the procedures run into a database the first time this process sees it,
            // so that a database made by an older stand-in gets what this one adds
            (settingUp = settingUp ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase)).Add(db);
            try { SetUp(db); } finally { settingUp.Remove(db); }
            return known[db] = db;
        }

        void SetUp(string db)
        {
            using (var c = new NpgsqlConnection(ConnectionString(db)))
            {
                c.Open();
                new NpgsqlCommand(SetupSql.Replace("$db$", Translator.Quote(db)), c).ExecuteNonQuery();
                c.ReloadTypes();                 // citext is known from here on
                NpgsqlConnection.ClearPool(c);   // its pooled connections would keep the old search_path
            }
            if (proceduresDir != null && Directory.Exists(proceduresDir))
                using (var s = new Session(this, new TdsWriter()))
                {
                    s.Use(db, false);
                    foreach (var f in Directory.GetFiles(proceduresDir, "*.sql").OrderBy(x => x, StringComparer.Ordinal))
                        foreach (var batch in Regex.Split(File.ReadAllText(f), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                            if (batch.Trim().Length > 0 && !s.RunBatch(batch)) throw new InvalidOperationException(f + ": " + s.LastError);
                }
        }

        public void Drop(string db)
        {
            using (var c = new NpgsqlConnection(ConnectionString("postgres")))
            {
                c.Open();
                new NpgsqlCommand("SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = '" + db.Replace("'", "''") + "' AND pid <> pg_backend_pid()", c).ExecuteNonQuery();
                new NpgsqlCommand("DROP DATABASE " + Translator.Quote(db), c).ExecuteNonQuery();
            }
            NpgsqlConnection.ClearAllPools();   // idle pooled connections to it were ended above; a new database of the name must not get them
            names.TryRemove(db, out _);
            foreach (var k in known.Where(kv => kv.Value == db).Select(kv => kv.Key).ToList()) known.TryRemove(k, out _);
        }

        /// <summary>Lower-case name to the name as created, for the tables, columns and schemas of 'db'.</summary>
        public Dictionary<string, string> Names(string db, NpgsqlConnection c, bool reload = false)
        {
            if (!reload && names.TryGetValue(db, out var map)) return map;
            map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var cmd = new NpgsqlCommand("SELECT table_name::text FROM information_schema.tables WHERE table_schema = 'dbo' AND table_name <> '__procedures' " +
                "UNION ALL SELECT column_name::text FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name <> '__procedures'", c);
            using (var r = cmd.ExecuteReader())
                while (r.Read()) { var n = r.GetString(0); if (!map.ContainsKey(n)) map[n] = n; }
            map["dbo"] = "dbo"; map["sys"] = "sys";
            return names[db] = map;
        }

        /// <summary>What every database holds beside its tables: the T-SQL functions and catalog views.</summary>
        const string SetupSql = @"
CREATE SCHEMA IF NOT EXISTS dbo; CREATE SCHEMA IF NOT EXISTS sys; CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
ALTER DATABASE $db$ SET search_path = dbo, public;
SET search_path = dbo, public;
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
DO $o$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
  CREATE OPERATOR public.+ (leftarg = text, rightarg = text, function = textcat); END IF; END $o$;
CREATE TABLE IF NOT EXISTS dbo.__procedures (id serial, name varchar(256) PRIMARY KEY, definition text NOT NULL);
DO $o$ DECLARE t text; BEGIN   -- a number compared with a string converts the string, as T-SQL does
  FOREACH t IN ARRAY ARRAY['integer', 'bigint'] LOOP
    EXECUTE format('CREATE OR REPLACE FUNCTION public.tsql_num_eq(%1$s, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT $1 = $2::text::%1$s''', t);
    EXECUTE format('CREATE OR REPLACE FUNCTION public.tsql_num_eq(citext, %1$s) RETURNS boolean LANGUAGE sql IMMUTABLE AS ''SELECT $1::text::%1$s = $2''', t);
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '=' AND oprleft = t::regtype AND oprright = 'citext'::regtype) THEN
      EXECUTE format('CREATE OPERATOR public.= (leftarg = %1$s, rightarg = citext, function = public.tsql_num_eq)', t);
      EXECUTE format('CREATE OPERATOR public.= (leftarg = citext, rightarg = %1$s, function = public.tsql_num_eq)', t);
    END IF;
  END LOOP; END $o$;
CREATE OR REPLACE AGGREGATE public.tsql_sum(integer) (sfunc = int4pl, stype = integer);
CREATE OR REPLACE AGGREGATE public.tsql_sum(bigint) (sfunc = int8pl, stype = bigint);
CREATE OR REPLACE AGGREGATE public.tsql_sum(numeric) (sfunc = numeric_add, stype = numeric);
CREATE OR REPLACE AGGREGATE public.tsql_sum(double precision) (sfunc = float8pl, stype = double precision);
CREATE OR REPLACE AGGREGATE public.tsql_sum(real) (sfunc = float4pl, stype = real);
CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT LOCALTIMESTAMP::timestamp(3)';
CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp LANGUAGE sql AS 'SELECT LOCALTIMESTAMP';
CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql AS 'SELECT (now() AT TIME ZONE ''utc'')::timestamp(3)';
CREATE OR REPLACE FUNCTION public.sysutcdatetime() RETURNS timestamp LANGUAGE sql AS 'SELECT now() AT TIME ZONE ''utc''';
CREATE OR REPLACE FUNCTION public.sysdatetimeoffset() RETURNS timestamptz LANGUAGE sql AS 'SELECT now()';
CREATE OR REPLACE FUNCTION public.newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION public.newsequentialid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION public.len(text) RETURNS integer LANGUAGE sql AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION public.datalength(text) RETURNS integer LANGUAGE sql AS 'SELECT octet_length($1)';
CREATE OR REPLACE FUNCTION public.charindex(text, text) RETURNS integer LANGUAGE sql AS 'SELECT strpos($2, $1)';
CREATE OR REPLACE FUNCTION public.charindex(text, text, integer) RETURNS integer LANGUAGE sql
  AS 'SELECT CASE WHEN strpos(substr($2, $3), $1) = 0 THEN 0 ELSE strpos(substr($2, $3), $1) + $3 - 1 END';
CREATE OR REPLACE FUNCTION public.round(double precision, integer) RETURNS double precision LANGUAGE sql AS 'SELECT round($1::numeric, $2)::double precision';
CREATE OR REPLACE FUNCTION public.current_user_name() RETURNS text LANGUAGE sql AS 'SELECT current_user::text';
CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS bigint LANGUAGE plpgsql AS 'BEGIN RETURN lastval(); EXCEPTION WHEN OTHERS THEN RETURN NULL; END';
CREATE OR REPLACE FUNCTION public.db_name() RETURNS text LANGUAGE sql AS 'SELECT current_database()::text';
CREATE OR REPLACE FUNCTION public.db_id() RETURNS integer LANGUAGE sql AS 'SELECT oid::integer FROM pg_database WHERE datname = current_database()';
CREATE OR REPLACE FUNCTION public.db_id(text) RETURNS integer LANGUAGE sql AS 'SELECT oid::integer FROM pg_database WHERE lower(datname) = lower($1)';
CREATE OR REPLACE FUNCTION public.object_id(text, text DEFAULT NULL) RETURNS integer LANGUAGE sql STABLE AS $f$
  SELECT coalesce(
    (SELECT c.oid::integer FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
      WHERE n.nspname = 'dbo' AND lower(c.relname) = lower(regexp_replace(regexp_replace($1, '^.*\.', ''), '[\[\]""]', '', 'g')) LIMIT 1),
    (SELECT 1000000000 + p.id FROM dbo.__procedures p WHERE p.name = lower(regexp_replace(regexp_replace($1, '^.*\.', ''), '[\[\]""]', '', 'g'))))$f$;
CREATE OR REPLACE FUNCTION public.serverproperty(text) RETURNS text LANGUAGE sql AS $f$
  SELECT CASE upper($1) WHEN 'EDITION' THEN 'Developer Edition (64-bit)' WHEN 'ENGINEEDITION' THEN '3'
    WHEN 'PRODUCTVERSION' THEN '13.0.1000.0' WHEN 'PRODUCTLEVEL' THEN 'RTM' WHEN 'SERVERNAME' THEN 'SqlServerStandIn'
    WHEN 'MACHINENAME' THEN 'SqlServerStandIn' WHEN 'ISINTEGRATEDSECURITYONLY' THEN '0' WHEN 'COLLATION' THEN 'SQL_Latin1_General_CP1_CI_AS'
    ELSE NULL END$f$;
CREATE OR REPLACE FUNCTION public.datepart_name(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE lower($1) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dy' THEN 'doy' WHEN 'y' THEN 'doy' WHEN 'dayofyear' THEN 'doy'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday'
    WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'ss' THEN 'second' WHEN 's' THEN 'second'
    WHEN 'ms' THEN 'millisecond' WHEN 'mcs' THEN 'microsecond' ELSE lower($1) END$f$;
CREATE OR REPLACE FUNCTION public.dateadd(text, double precision, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE datepart_name($1) WHEN 'quarter' THEN $3 + ($2 * 3) * interval '1 month' WHEN 'doy' THEN $3 + $2 * interval '1 day'
    WHEN 'weekday' THEN $3 + $2 * interval '1 day' ELSE $3 + $2 * ('1 ' || datepart_name($1))::interval END$f$;
CREATE OR REPLACE FUNCTION public.datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE datepart_name($1) WHEN 'weekday' THEN date_part('dow', $2)::integer + 1 WHEN 'doy' THEN date_part('doy', $2)::integer
    WHEN 'millisecond' THEN (date_part('milliseconds', $2)::integer % 1000) ELSE date_part(datepart_name($1), $2)::integer END$f$;
CREATE OR REPLACE FUNCTION public.datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE datepart_name($1) WHEN 'weekday' THEN trim(to_char($2, 'Day')) WHEN 'month' THEN trim(to_char($2, 'Month'))
    ELSE datepart($1, $2)::text END$f$;
CREATE OR REPLACE FUNCTION public.datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE datepart_name($1)
    WHEN 'year' THEN (date_part('year', $3) - date_part('year', $2))::integer
    WHEN 'quarter' THEN ((date_part('year', $3) - date_part('year', $2)) * 4 + date_part('quarter', $3) - date_part('quarter', $2))::integer
    WHEN 'month' THEN ((date_part('year', $3) - date_part('year', $2)) * 12 + date_part('month', $3) - date_part('month', $2))::integer
    WHEN 'week' THEN ((date_trunc('week', $3 + interval '1 day')::date - date_trunc('week', $2 + interval '1 day')::date) / 7)::integer
    WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)::integer
    WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)::integer
    WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))::integer
    WHEN 'millisecond' THEN (extract(epoch FROM $3 - $2) * 1000)::integer
    ELSE ($3::date - $2::date) END$f$;
CREATE OR REPLACE FUNCTION public.year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT date_part(''year'', $1)::integer';
CREATE OR REPLACE FUNCTION public.month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT date_part(''month'', $1)::integer';
CREATE OR REPLACE FUNCTION public.day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT date_part(''day'', $1)::integer';
CREATE OR REPLACE FUNCTION public.eomonth(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT (date_trunc(''month'', $1) + interval ''1 month -1 day'')::date';
DROP VIEW IF EXISTS sys.databases, sys.tables, sys.procedures, sys.objects, sys.columns, sys.dm_db_partition_stats, sys.routines, sys.information_schema_columns, sys.server_principals, sys.database_principals, sys.schemas CASCADE;
CREATE VIEW sys.databases AS SELECT datname::varchar(128) AS name, oid::integer AS database_id, 0::smallint AS state FROM pg_database WHERE datallowconn;
CREATE VIEW sys.tables AS SELECT c.relname::varchar(128) AS name, c.oid::integer AS object_id, 1 AS schema_id, 'U'::char(2) AS type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind = 'r' AND c.relname <> '__procedures';
CREATE VIEW sys.procedures AS SELECT name::varchar(128) AS name, 1000000000 + id AS object_id, 1 AS schema_id, 'P'::char(2) AS type FROM dbo.__procedures;
CREATE VIEW sys.objects AS SELECT name, object_id, schema_id, type FROM sys.tables UNION ALL SELECT name, object_id, schema_id, type FROM sys.procedures;
CREATE VIEW sys.columns AS SELECT a.attname::varchar(128) AS name, a.attrelid::integer AS object_id, a.attnum::integer AS column_id
  FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped;
CREATE VIEW sys.dm_db_partition_stats AS SELECT c.oid::integer AS object_id, (pg_total_relation_size(c.oid) / 8192)::bigint AS reserved_page_count,
  (pg_relation_size(c.oid) / 8192)::bigint AS used_page_count, greatest(c.reltuples, 0)::bigint AS row_count
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind = 'r';
CREATE VIEW sys.routines AS SELECT name::varchar(128) AS specific_name, name::varchar(128) AS routine_name, 'dbo'::varchar(128) AS routine_schema,
  'PROCEDURE'::varchar(20) AS routine_type, definition AS routine_definition FROM dbo.__procedures;
-- INFORMATION_SCHEMA.COLUMNS as SQL Server answers it: its type names, -1 for the string lengths (not kept here), defaults as (expression)
CREATE VIEW sys.information_schema_columns AS SELECT table_catalog::varchar(128) AS table_catalog, table_schema::varchar(128) AS table_schema,
  table_name::varchar(128) AS table_name, column_name::varchar(128) AS column_name, ordinal_position::integer AS ordinal_position,
  (CASE WHEN column_default NOT LIKE 'nextval(%' THEN '(' || regexp_replace(column_default, '::[a-z ]+(\([0-9,]+\))?[a-z ]*', '', 'g') || ')' END)::varchar(4000) AS column_default, is_nullable::varchar(3) AS is_nullable,
  (CASE udt_name WHEN 'int4' THEN 'int' WHEN 'int8' THEN 'bigint' WHEN 'int2' THEN 'smallint' WHEN 'bool' THEN 'bit' WHEN 'numeric' THEN 'decimal'
    WHEN 'float8' THEN 'float' WHEN 'float4' THEN 'real' WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'bytea' THEN 'varbinary' WHEN 'date' THEN 'date'
    WHEN 'time' THEN 'time' WHEN 'timestamptz' THEN 'datetimeoffset' WHEN 'timestamp' THEN CASE datetime_precision WHEN 3 THEN 'datetime' WHEN 0 THEN 'smalldatetime'
    ELSE 'datetime2' END ELSE 'nvarchar' END)::varchar(128) AS data_type,
  CASE WHEN udt_name IN ('citext', 'text', 'bytea') THEN -1 END AS character_maximum_length,
  CASE WHEN udt_name = 'numeric' THEN coalesce(numeric_precision, 18) END AS numeric_precision, CASE WHEN udt_name = 'numeric' THEN coalesce(numeric_scale, 0) END AS numeric_scale
  FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name <> '__procedures';
CREATE OR REPLACE FUNCTION public.columnproperty(integer, text, text) RETURNS integer LANGUAGE sql STABLE AS $f$
  SELECT CASE WHEN lower($3) = 'isidentity' THEN (SELECT (a.attidentity <> '' OR coalesce(pg_get_expr(d.adbin, d.adrelid), '') LIKE 'nextval(%')::integer
    FROM pg_attribute a LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum WHERE a.attrelid = $1 AND lower(a.attname) = lower($2)) END$f$;
-- ""Name"" too: a database whose tables have a Name column spells every name so (see Names)
CREATE VIEW sys.server_principals AS SELECT rolname::varchar(128) AS name, oid::integer AS principal_id, 'S'::char(1) AS type, rolname::varchar(128) AS ""Name"" FROM pg_roles;
CREATE VIEW sys.database_principals AS SELECT name, principal_id, type, ""Name"" FROM sys.server_principals;
CREATE VIEW sys.schemas AS SELECT nspname::varchar(128) AS name, oid::integer AS schema_id FROM pg_namespace;
";
    }
}
