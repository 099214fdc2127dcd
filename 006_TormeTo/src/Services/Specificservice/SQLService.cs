/*
 * Static ADO.NET helpers that run SQL against one connection string, read once when the type is
 * first used. Each call opens its own connection and disposes it before returning. Most query
 * helpers pass a reader delegate to GetItemFromRCCPQueryByFunction, which opens the connection,
 * binds named parameters and runs the command. The model loaders instead build their SELECT
 * through a command generator and map the rows into objects. The date helpers return SQL text, not
 * values.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SpecificService
{
    public class SQLService
    {
        private static readonly string connectionString = Utility.GetConfigConnectionString("DefaultConnection");
        /// <summary>
        /// Returns a SQL expression, not a date. For example, days = -7 gives DATEADD(DAY, -7,
        /// CAST(GETUTCDATE() AS DATE)), which is midnight UTC seven days back, as the database
        /// evaluates it.
        /// </summary>
        public static string GetSQLDateFromUTCDate(int days)
        {
            return string.Format("DATEADD(DAY, {0}, CAST( GETUTCDATE() AS DATE))", days);
        }

        /// <summary>
        /// Same as the UTC version, but based on the database server's local clock.
        /// </summary>
        public static string GetSQLDateFromLocalDate(int days)
        {
            return string.Format("DATEADD(DAY, {0}, CAST( GETDATE() AS DATE))", days);
        }

        public static int ExecuteClearUpByBatch(string command)
        {
            string batchCommand = " BEGIN                                           DECLARE @Deleted_Rows INT;                  SET @Deleted_Rows = 1;                      SET NOCOUNT OFF;                            WHILE (@Deleted_Rows > 0)                   BEGIN                                              " + // Delete some small number of rows at a time
                        command + "            SET @Deleted_Rows = @@ROWCOUNT;      END                                     END                                        ";
            return ExecuteRCCPNonQuery(batchCommand);

        }

        public static int ExecuteRCCPNonQuery(string command, Dictionary<string, object> sqlParameters = null)
        {
            int rowsAffected = 0;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                OpenDBConnection(connection);
                // CommandTimeout is in seconds, so each command may run for up to an hour.
                using (SqlCommand cmd = new SqlCommand(command, connection) { CommandTimeout = 3600 })
                {
                    if (sqlParameters != null && sqlParameters.Count > 0)
                        cmd.Parameters.AddRange(sqlParameters.Select(x => new SqlParameter(x.Key, x.Value)).ToArray());
                    rowsAffected = cmd.ExecuteNonQuery();
                }
            }
            return rowsAffected;
        }

        /// <summary>
        /// Maps every row to a new T through the data mapper while the reader is still open.
        /// </summary>
        public static List<T> GetListFromRCCPQuery<T>(string command, Dictionary<string, object> sqlParameters = null) where T : new()
        {
            List<T> objList = new List<T>();
            objList = GetItemFromRCCPQueryByFunction<List<T>>(command,reader=> {

                Utility.DataObjectMapper<T> dataMapper = new Utility.DataObjectMapper<T>();
                return dataMapper.MapResultsToObjectList(reader);
            }, sqlParameters);
            return objList;
        }

        /// <summary>
        /// Reads only the first column of the first row. With no rows the result is default(T), for
        /// example 0 for int.
        /// </summary>
        public static T GetFirstObjectFromRCCPQuery<T>(string command, Dictionary<string,object> sqlParameters = null) where T : new()
        {
            return GetItemFromRCCPQueryByFunction<T>(command, reader =>
             {
                 T returnValue = default(T);
                 while (reader.Read())
                 {
                     returnValue = reader.GetFieldValue<T>(0);
                     break;
                 }
                 return returnValue;
             }, sqlParameters);
        }

        /// <summary>
        /// Collects one column by zero-based position from every row, in reader order.
        /// </summary>
        public static List<T> GetListOfObjectFromRCCPQuery<T>(string command,int colPos = 0, Dictionary<string,object> sqlParameters = null)
        {
            return GetItemFromRCCPQueryByFunction<List<T>>(command, reader =>
            {
                List<T> returnList = new List<T>();

                while (reader.Read())
                {
                    returnList.Add(reader.GetFieldValue<T>(colPos));
                }
                return returnList;

            }, sqlParameters);
        }

        /// <summary>
        /// Same as above but picks the column by name and converts it with a direct cast, so the
        /// stored type must match T.
        /// </summary>
        public static List<T> GetListOfObjectFromRCCPQuery<T>(string command, string columnName, Dictionary<string, object> sqlParameters = null)
        {
            return GetItemFromRCCPQueryByFunction<List<T>>(command, reader =>
            {
                List<T> returnList = new List<T>();

                while (reader.Read())
                {
                    returnList.Add((T)reader[columnName]);
                }
                return returnList;

            }, sqlParameters);
        }

        /// <summary>
        /// Shared runner: the delegate gets the open reader and must finish reading inside the
        /// call, because the reader and connection are disposed when it returns. The delegate's
        /// return value replaces the initial new T().
        /// </summary>
        public static T GetItemFromRCCPQueryByFunction<T>(string command, Func<SqlDataReader, T> function, Dictionary<string, object> sqlParameters = null) where T:new()
        {
            T returnValue = new T();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                OpenDBConnection(connection);
                
                using (SqlCommand cmd = new SqlCommand(command, connection) { CommandTimeout = 3600 })
                {
                    if (sqlParameters != null && sqlParameters.Count > 0)
                        cmd.Parameters.AddRange(sqlParameters.Select(x => new SqlParameter(x.Key, x.Value)).ToArray());
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        returnValue = function(reader) ;
                    }
                }
                    
            }
            return returnValue;
        }

        /// <summary>
        /// Table name is passed in. A null columnsToGet, where clause or order clause is handed to
        /// the generator unchanged, and each row is mapped to T.
        /// </summary>
        public static List<T> GetModelsFromRCCP<T>(string TableName, List<ExportViewModel> columnsToGet = null, string whereClause = null, string orderClause = null) where T : new()
        {
            List<T> returnModels = new List<T>();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                Utility.SQLCommandGenerator<T> commandGenerator = new Utility.SQLCommandGenerator<T>(TableName, connection);

                using (SqlCommand command = commandGenerator.GenerateSelectCommand(columnsToGet, whereClause, orderClause))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        Utility.DataObjectMapper<T> mapper = new Utility.DataObjectMapper<T>();
                        returnModels = mapper.MapResultsToObjectList(reader);
                    }
                }
            }

            return returnModels;
        }

        public static List<T> GetModelsFromRCCP<T>(string whereClause = null, string orderClause = null) where T:IDatabaseModelInterface, new()
        {
            List<T> returnModels = new List<T>();
            var newObj = new T();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // The table name comes from a throwaway instance's TableName, and null asks the
                // generator for its default column set.
                Utility.SQLCommandGenerator<T> commandGenerator = new Utility.SQLCommandGenerator<T>(newObj.TableName, connection);

                using (SqlCommand command = commandGenerator.GenerateSelectCommand(null, whereClause, orderClause))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        Utility.DataObjectMapper<T> mapper = new Utility.DataObjectMapper<T>();
                        returnModels = mapper.MapResultsToObjectList(reader);
                    }
                }
            }

            return returnModels;
        }

        public static T GetModelFromRCCP<T>(string whereClause = null) where T:IDatabaseModelInterface, new()
        {
            // Loads every matching row, then keeps the first or default(T) when none match.
            return GetModelsFromRCCP<T>(whereClause: whereClause).FirstOrDefault();
        }

        /// <summary>
        /// Returns the GUID from the first serverIdentifications row, or null when the table is
        /// empty; TOP 1 means the loop reads at most one row.
        /// </summary>
        public static string GetServerGUID ()
        {
            string output = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                OpenDBConnection(connection);

                using (SqlCommand selCmd = new SqlCommand("select top 1 GUID from serverIdentifications;", connection))
                {
                    SqlDataReader reader = selCmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            output = reader["GUID"].ToString();
                        }
                    }
                }

            }
            return output;
        }

        public static void OpenDBConnection (SqlConnection DBConnection)
        {
            // Opens only a Closed connection; a connection in any other state is left alone.
            if (DBConnection.State == System.Data.ConnectionState.Closed)
            {
                DBConnection.Open();
            }
        }

        /// <summary>
        /// DataSource is parsed from the connection string, so no connection is opened here.
        /// </summary>
        public static String GetRCCPDBServer ()
        {
            string outputResult;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                outputResult = connection.DataSource;
            }
            return outputResult;

        }
    }
}
