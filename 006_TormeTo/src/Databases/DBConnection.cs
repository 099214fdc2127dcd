/*
 * Builds a database connection string by name from a JSON configuration file, returning either a
 * plain SQL Server string or an Entity Framework string that wraps one. Connect loads the file and
 * picks the first enabled entry whose Name matches and whose DataSource, UserID, Password and
 * InitialCatalog are all non-empty. It then assembles the result with the two builders. A failure,
 * or the absence of a matching entry, yields an empty string rather than an exception, so callers
 * have to check for it.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Linq.Expressions;

namespace TormeTo.Databases
{
    public class DBConnection
    {
        public static string Connect(string ToConnectDB)
        {
            string finalConn = "";
            try
            {
                var ConfigContent = new RetailCamModuleConfigVM();
                var ContentObject = new Helper.Utility.ConvertFileContentToObjects<RetailCamModuleConfigVM>();
                // Local debug runs read the file from a fixed drive path. Otherwise the relative
                // path is appended directly to RetailCamModuleRoot(), so that value has to end
                // with a path separator.
                if (Helper.Utility.IsLocalDebug())
                    ConfigContent = ContentObject.MapContentToObject("C:\\RetailCamModulesConfig\\Config.json");
                else
                    ConfigContent = ContentObject.MapContentToObject(Helper.Utility.RetailCamModuleRoot() + "RetailCamModulesConfig\\Config.json");

                // List.Find returns the first match in file order, so duplicate names resolve to
                // the earliest usable entry. The == comparison on Name is case-sensitive.
                var conn = ConfigContent.DatabaseConnectionString.Find(s => s.Name == ToConnectDB && s.IsEnabled &&
                                                                            !string.IsNullOrEmpty(s.DataSource) &&
                                                                            !string.IsNullOrEmpty(s.UserID) &&
                                                                            !string.IsNullOrEmpty(s.Password) &&
                                                                            !string.IsNullOrEmpty(s.InitialCatalog));

                if (conn != null) //conn is obj to be use, Find from List<DBConnectionVM>
                {
                    var sqlBuilder = new SqlConnectionStringBuilder();
                    sqlBuilder.DataSource = conn.DataSource;
                    sqlBuilder.InitialCatalog = conn.InitialCatalog;
                    sqlBuilder.UserID = conn.UserID;
                    sqlBuilder.Password = conn.Password;
                    // Keeps the password in the ConnectionString value even after a connection has
                    // been opened with it.
                    sqlBuilder.PersistSecurityInfo = true;

                    //Check and add Max connections if not 0
                    if (conn.MaxPoolSize != 0)
                    {
                        sqlBuilder.MaxPoolSize = conn.MaxPoolSize;
                    }

                    if (!String.IsNullOrEmpty(conn.Metadata))
                    {
                        // This has to be set before the provider string is taken below, or the
                        // flag would be missing from the nested SQL string.
                        sqlBuilder.MultipleActiveResultSets = true;
                    }

                    //Building connection strings
                    var sqlEBuilder = new EntityConnectionStringBuilder();
                    sqlEBuilder.Provider = "System.Data.SqlClient";
                    sqlEBuilder.Metadata = conn.Metadata;
                    sqlEBuilder.ProviderConnectionString = sqlBuilder.ToString();
                    // For example, an entry with empty Metadata gives the bare SQL string. An
                    // entry with Metadata set gives an entity string carrying the metadata, the
                    // provider name and the SQL string nested inside.
                    finalConn = String.IsNullOrEmpty(conn.Metadata) ? sqlBuilder.ConnectionString : sqlEBuilder.ConnectionString;
                }
            }
            catch
            {
                // Every exception, including a null DatabaseConnectionString list, ends here and
                // leaves finalConn as the empty string.
                Console.WriteLine("catch");
            }
            return finalConn;
        }
    }
}
