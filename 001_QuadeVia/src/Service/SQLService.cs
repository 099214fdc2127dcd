/*
 * Runs SQL Server commands and queries against one connection string and maps the results into
 * model objects, lists of column values or single scalars. Each static helper opens its own
 * connection, runs one command and disposes both before returning, so no connection is shared
 * between calls. Row-to-object mapping is delegated to DataObjectMapper, either directly or
 * through a reader function passed into GetItemFromRCCPQueryByFunction. The nested
 * SQLCommandGenerator builds INSERT, UPDATE and SELECT text from a model's public properties,
 * binds property values as named parameters, runs a keyword check on the finished text and opens
 * the caller's connection so the command can run at once.
 */
using QuadeVia.VariableExtension;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static QuadeVia.Utility;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace QuadeVia.Service
{
    public class SQLService
    {
        #region Properties

        /// <summary>
        /// Read once when the class is first used, from the "DefaultConnection" configuration
        /// entry; every method here connects with this value.
        /// </summary>
        private static string connectionString = Utility.GetConfigConnectionString("DefaultConnection");

        /// <summary>
        /// Returns SQL text rather than a value, for splicing into a query: days = -7 gives
        /// "DATEADD(DAY, -7, CAST( GETUTCDATE() AS DATE))", the start of the server's UTC day
        /// shifted back seven days.
        /// </summary>
        public static string GetSQLDateFromUTCDate(int days)
        {
            return "DATEADD(DAY, " + days + ", CAST( GETUTCDATE() AS DATE))"; ;
        }

        public static string GetSQLDateFromLocalDate(int days)
        {
            return "DATEADD(DAY, " + days + ", CAST( GETDATE() AS DATE))"; ;
        }

        #endregion Properties
        #region Export

        /// <summary>
        /// Repeats the given statement inside a T-SQL WHILE loop until a pass affects no rows, so
        /// the command is expected to remove or change a bounded slice, such as a TOP (n) delete,
        /// on each pass. A statement that keeps affecting rows never lets the loop end.
        /// </summary>
        public static int ExecuteClearUpByBatch(string command)
        {
            // @Deleted_Rows starts at 1 so the loop body runs at least once; after each pass it
            // takes @@ROWCOUNT from the statement just run, and a count of 0 ends the loop.
            var query = $" BEGIN                                           DECLARE @Deleted_Rows INT;                  SET @Deleted_Rows = 1;                      SET NOCOUNT OFF;                            WHILE (@Deleted_Rows > 0)                   BEGIN                                              {command}            SET @Deleted_Rows = @@ROWCOUNT;      END                                     END                                        ";

            return ExecuteRCCPNonQuery(query);
        }

        /// <summary>
        /// Returns the count reported by ExecuteNonQuery. Dictionary keys become parameter names as
        /// given, so they must carry the "@" prefix used in the command text; a null or empty
        /// dictionary adds no parameters.
        /// </summary>
        public static int ExecuteRCCPNonQuery(string command, Dictionary<string, object> sqlParameters = null)
        {
            int RowAffected = 0;
            using (var conn = new SqlConnection(connectionString))
            {
                OpenDBConnection(conn);

                // CommandTimeout is in seconds, so long batch work may run for up to an hour
                // before the client gives up.
                using (var cmd = new SqlCommand(command, conn) { CommandTimeout = 3600 })
                {
                    if (sqlParameters != null && sqlParameters.Count > 0)
                        cmd.Parameters.AddRange(sqlParameters.Select(x => new SqlParameter(x.Key, x.Value)).ToArray());
                    RowAffected = cmd.ExecuteNonQuery();
                }
            }
            return RowAffected;
        }

        #endregion Export

        /// <summary>
        /// Maps every row of the result set into a T through DataObjectMapper, by way of
        /// ReaderMapper and the shared query runner.
        /// </summary>
        public static List<T> GetListFromRCCPQuery<T>(string command, Dictionary<string, object> sqlParameters = null) where T : new()
        {
            List<T> result = new List<T>();
            result = GetItemFromRCCPQueryByFunction(command, ReaderMapper<T>, sqlParameters);
            return result;
        }

        /// <summary>
        /// Called while the reader is still open inside GetItemFromRCCPQueryByFunction; the mapper
        /// consumes the rows from there.
        /// </summary>
        internal static List<T> ReaderMapper<T>(SqlDataReader reader) where T : new()
        {
            DataObjectMapper<T> dataObjectMapper = new DataObjectMapper<T>();

            return dataObjectMapper.MapResultsToObjectList(reader);
        }

        /// <summary>
        /// Returns the first column of the first row converted to T, or default(T) when the query
        /// returns no rows.
        /// </summary>
        public static T GetFirstObjectFromRCCPQuery<T>(string command, Dictionary<string, object> sqlParameters = null) where T : new()
        {
            return GetItemFromRCCPQueryByFunction(command, ReaderMapperObjectInList<T>, sqlParameters);
        }

        /// <summary>
        /// The loop body runs at most once: it reads one row, takes column 0 and stops, so any
        /// further rows or columns are ignored.
        /// </summary>
        internal static T ReaderMapperObjectInList<T>(SqlDataReader reader) where T : new()
        {
            var result = default(T);
            while (reader.Read())
            {
                result = reader.GetFieldValue<T>(0);
                break;
            }

            return result;
        }

        /// <summary>
        /// Collects one column, chosen by zero-based position, from every row.
        /// </summary>
        public static List<T> GetListOfObjectFromRCCPQuery<T>(string command, int colPos = 0, Dictionary<string, object> sqlParameters = null)
        {
            return GetItemFromRCCPQueryByFunction(command, reader =>
            {
                var results = new List<T>();
                while (reader.Read())
                {
                    // The cast unboxes the stored value, so T must match the column's runtime type
                    // exactly (an int column read as long throws), and a NULL cell arrives as
                    // DBNull and fails the cast for any T other than object.
                    results.Add((T)reader.GetValue(colPos));
                }
                return results;
            }, sqlParameters);
        }

        /// <summary>
        /// Same as the positional overload, but the column is picked by name through the reader
        /// indexer, so the same cast rules apply.
        /// </summary>
        public static List<T> GetListOfObjectFromRCCPQuery<T>(string command, string columnName, Dictionary<string, object> sqlParameters = null)
        {
            return GetItemFromRCCPQueryByFunction(command, reader =>
            {
                var results = new List<T>();
                while (reader.Read())
                {
                    results.Add((T)reader[columnName]);
                }
                return results;
            }, sqlParameters);
        }

        /// <summary>
        /// Shared runner for the reader-based queries above: it opens a connection, binds the
        /// optional parameters, executes the reader and hands it to the supplied function, whose
        /// return value is the result. The reader and connection are disposed on return, so the
        /// function must finish all reading before it returns.
        /// </summary>
        public static T GetItemFromRCCPQueryByFunction<T>(string command, Func<SqlDataReader, T> function, Dictionary<string, object> sqlParameters = null) where T : new()
        {
            // This placeholder is always replaced by the function's result, because the function
            // is called before the method returns.
            var result = new T();
            using (var conn = new SqlConnection(connectionString))
            {
                OpenDBConnection(conn);

                using (var cmd = new SqlCommand(command, conn) { CommandTimeout = 3600 })
                {
                    if (sqlParameters != null && sqlParameters.Count > 0)
                        cmd.Parameters.AddRange(sqlParameters.Select(x => new SqlParameter(x.Key, x.Value)).ToArray());

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        result = function(reader);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the SELECT through SQLCommandGenerator, which also opens the connection, then
        /// maps the rows with DataObjectMapper. When columnsToGet is given, each column is aliased
        /// to its display name, so those names must match T's properties for the mapper to fill
        /// them.
        /// </summary>
        public static List<T> GetModelsFromRCCP<T>(string TableName, List<ExportViewModel> columnsToGet = null, string whereClause = null, string orderClause = null) where T : new()
        {
            var results = new List<T>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SQLCommandGenerator<T> SQLCommandGenerator = new SQLCommandGenerator<T>(TableName, conn);
                using (var myCommand = SQLCommandGenerator.GenerateSelectCommand(columnsToGet, whereClause, orderClause))
                {
                    using (SqlDataReader reader = myCommand.ExecuteReader())
                    {
                        DataObjectMapper<T> dataObjectMapper = new DataObjectMapper<T>();
                        results = dataObjectMapper.MapResultsToObjectList(reader);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Same path as the overload above, but the table comes from the model's own TableName and
        /// all columns are selected.
        /// </summary>
        public static List<T> GetModelsFromRCCP<T>(string whereClause = null, string orderClause = null) where T : IDatabaseModelInterface, new()
        {
            var results = new List<T>();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // An instance is created only so its TableName can be read; it is not otherwise
                // used.
                var newT = new T();
                SQLCommandGenerator<T> SQLCommandGenerator = new SQLCommandGenerator<T>(newT.TableName, conn);
                using (var myCommand = SQLCommandGenerator.GenerateSelectCommand(null, whereClause, orderClause))
                {
                    using (SqlDataReader reader = myCommand.ExecuteReader())
                    {
                        DataObjectMapper<T> dataObjectMapper = new DataObjectMapper<T>();
                        results = dataObjectMapper.MapResultsToObjectList(reader);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Loads every row matching the filter and keeps the first, so the result is null or
        /// default when nothing matches and any order depends on the server.
        /// </summary>
        public static T GetModelFromRCCP<T>(string whereClause = null) where T : IDatabaseModelInterface, new()
        {
            return GetModelsFromRCCP<T>(whereClause: whereClause).FirstOrDefault();
        }

        /// <summary>
        /// Returns the GUID column of one row of serverIdentifications as a string, or null when
        /// the table is empty.
        /// </summary>
        public static string GetServerGUID()
        {
            string result = null;
            using (var conn = new SqlConnection(connectionString))
            {
                OpenDBConnection(conn);
                using (var cmd = new SqlCommand("select top 1 GUID from serverIdentifications;", conn))
                {
                    SqlDataReader reader = cmd.ExecuteReader();

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            result = reader["GUID"].ToString();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// DataSource is parsed from the connection string, so the server name is available without
        /// opening the connection.
        /// </summary>
        public static string GetRCCPDBServer()
        {
            using (var conn = new SqlConnection(connectionString))
            {
                return conn.DataSource;
            }
        }

        /// <summary>
        /// Opens only when the state is Closed; a connection in any other state is left as it is.
        /// </summary>
        public static void OpenDBConnection(SqlConnection DBConnection)
        {
            if (DBConnection.State == ConnectionState.Closed)
            {
                DBConnection.Open();
            }
        }

        /// <summary>
        /// Builds commands for one table on a connection owned by the caller, who must also dispose
        /// it; the generator opens it but never closes it.
        /// </summary>
        public class SQLCommandGenerator<T> where T : new()
        {
            private string tableName;
            private SqlConnection dbConnection;

            public SQLCommandGenerator(string tableName, SqlConnection dbConnection)
            {
                this.tableName = tableName;
                this.dbConnection = dbConnection;
            }

            public SqlCommand GenerateCreateCommand(T Model, List<string> filters = null, string columnToOutput = null)
            {
                var queryColums = "Insert Into " + tableName + " (";
                // The OUTPUT clause has to come between the column list and VALUES, which is why
                // it is built apart and joined in the middle.
                var outputClause = !columnToOutput.IsNullOrEmpty() ? " OUTPUT Inserted." + columnToOutput + " " : "";
                var queryData = "values (";
                var properties = typeof(T).GetProperties().ToList();
                if (filters != null)
                {
                    properties = properties.Where(property => filters.Contains(property.Name)).ToList();
                }

                List<string> colToInsert = new List<string>();
                List<string> valToInsert = new List<string>();
                foreach (var Property in properties)
                {
                    // A property named ID, in any case, is left out of the column list so the
                    // database can assign it.
                    bool isValidProperty = Property.Name.ToUpper().Equals("ID") ? false : true;

                    if (isValidProperty == true)
                    {
                        var temp = Model.GetType().GetProperty(Property.Name);

                        // Null-valued properties are skipped, so their columns get the table
                        // default instead of an explicit NULL.
                        if (checkIncludeProperty(temp, Model))
                        {
                            colToInsert.Add(Property.Name);
                            valToInsert.Add(GetBindData(Property.Name));
                        }
                    }
                }
                var cmd = queryColums + string.Join(",", colToInsert) + ") " + outputClause + queryData + string.Join(",", valToInsert) + ")";

                ValidateQuery(cmd);
                SqlCommand command = GetSQLCommand(cmd, Model, filters);
                return command;
            }

            /// <summary>
            /// Sets every non-null, non-List property (or only those in filters) to its bound
            /// parameter for the rows matching whereClause. Null properties are left out, so this
            /// command cannot set a column to NULL.
            /// </summary>
            public SqlCommand GenerateUpdateCommand(T Model, string whereClause, List<string> filters = null)
            {
                var query = "Update " + tableName + " set ";

                // An empty or whitespace condition throws before any text is built, so the command
                // can never update every row of the table.
                if (string.IsNullOrWhiteSpace(whereClause))
                {
                    throw new ArgumentNullException("whereClause", "WhereClause Is Empty");
                }

                var properties = typeof(T).GetProperties().ToList();
                if (filters != null)
                    properties = properties.Where(property => filters.Contains(property.Name)).ToList();

                List<string> setClauses = new List<string>();
                foreach (var Property in properties)
                {
                    var temp = Model.GetType().GetProperty(Property.Name);

                    // Unlike the insert, an ID property is included here when it holds a value, so
                    // it becomes part of the SET list.
                    if (checkIncludeProperty(temp, Model))
                    {
                        setClauses.Add(Property.Name + " = " + GetBindData(Property.Name));
                    }
                }

                var cmd = query + string.Join(", ", setClauses) + " where " + whereClause;

                ValidateQuery(cmd);

                SqlCommand comand = GetSQLCommand(cmd, Model, filters);

                return comand;
            }

            /// <summary>
            /// Builds "Select cols from table where ... order by ..." and adds each keyword only
            /// when its clause has text. Where and order text are inserted as given, with no
            /// parameters.
            /// </summary>
            public SqlCommand GenerateSelectCommand(List<ExportViewModel> filters = null, string whereClause = "", string orderClause = "")
            {
                string columnsToGet = "*";
                if (filters != null && filters.Count > 0)
                {
                    // Each entry becomes "DBColumnName AS DisplayColumnName"; with no entries,
                    // every column is selected.
                    columnsToGet = string.Join(",", filters.Select(x => x.DBColumnName + " AS " + x.DisplayColumnName));
                }

                whereClause = string.IsNullOrWhiteSpace(whereClause) ? "" : "where " + whereClause;

                orderClause = string.IsNullOrWhiteSpace(orderClause) ? "" : "order by " + orderClause;

                var query = "Select " + columnsToGet + " from " + tableName + " " + whereClause + " " + orderClause;

                ValidateQuery(query);

                // IsSelect = true skips parameter binding, so default(T) is never read.
                return GetSQLCommand(query, default(T), null, true);
            }

            /// <summary>
            /// Throws when the text contains DROP, DELETE or ALTER as a whole word in any case,
            /// otherwise returns true. Because \b marks word edges, "IsDeleted = 0" passes while a
            /// column named Delete is rejected.
            /// </summary>
            public bool ValidateQuery(string query)
            {
                // The check runs on the whole generated text, so words inside a where clause, a
                // table name or a string literal count too.
                if (Regex.IsMatch(query, @"\b(DROP|DELETE|ALTER)\b", RegexOptions.IgnoreCase))
                {
                    throw new ArgumentException("query", "Query May Contains Delete or Drop Function");
                }
                return true;
            }

            private string GetBindData(string propertyName)
            {
                return "@" + propertyName;
            }

            /// <summary>
            /// Turns a value into SQL literal text: a DateTime, or a string that parses as a date,
            /// becomes a quoted "MM/dd/yyyy HH:mm:ss" literal, any other string is quoted as it
            /// stands, and all other values use ToString without quotes.
            /// </summary>
            private string ProcessValue(object value)
            {
                var returnValue = "";
                if (value is DateTime || value is string)
                {
                    var valueToTrim = "";
                    DateTime temp;
                    // Parsing uses the current culture, so whether a string counts as a date
                    // depends on the machine's settings.
                    if (DateTime.TryParse(value.ToString(), out temp))
                    {
                        valueToTrim = temp.ToString("MM/dd/yyyy HH:mm:ss");
                    }
                    else
                    {
                        valueToTrim = value.ToString();
                    }

                    returnValue = "'" + valueToTrim + "'";
                }
                else
                {
                    returnValue = value.ToString();
                }

                return returnValue;
            }

            /// <summary>
            /// A property is included only when it exists on the model, its value is not null and
            /// that value is not a List&lt;&gt;; otherwise the result stays false.
            /// </summary>
            private bool checkIncludeProperty(PropertyInfo temp, T Model)
            {
                bool validate = false;

                if (temp != null)
                {
                    var value = temp.GetValue(Model, null);
                    if (value != null)
                    {
                        // Only a closed List<> is caught here; arrays and other collection types
                        // pass through as ordinary values.
                        if (value?.GetType().IsGenericType == true && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                        {
                            validate = false;
                        }
                        else
                        {
                            validate = true;
                        }
                    }
                }
                return validate;
            }

            private SqlCommand GetSQLCommand(string query, T Model, List<string> filters = null, bool IsSelect = false)
            {
                SqlCommand myCommand = new SqlCommand(query, dbConnection);

                // SELECT commands carry no parameters, so binding is skipped and the model may be
                // default(T).
                if (!IsSelect)
                {
                    var properties = typeof(T).GetProperties().ToList();
                    if (filters != null)
                        properties = properties.Where(property => filters.Contains(property.Name)).ToList();
                    foreach (var Property in properties)
                    {
                        var temp = Model.GetType().GetProperty(Property.Name);

                        if (checkIncludeProperty(temp, Model))
                        {
                            var value = Model.GetType().GetProperty(Property.Name).GetValue(Model, null);
                            try
                            {
                                // Any exception while adding a parameter is swallowed, and that
                                // property goes unbound.
                                myCommand.Parameters.AddWithValue(GetBindData(Property.Name), value);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // The connection is opened here so the returned command can run straight away; the
                // caller's using block later disposes it.
                OpenDBConnection(dbConnection);

                return myCommand;
            }
        }
    }
}
