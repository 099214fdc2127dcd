using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Helper
{
    public static partial class Utility
    {
        /// <summary>
        /// Builds a SELECT on one table for the rows of T: the given columns (their DBColumnName) or
        /// all, with the caller's where and order clauses. The command it returns has its connection
        /// opened.
        /// </summary>
        public class SQLCommandGenerator<T>
        {
            private readonly string tableName;
            private readonly SqlConnection connection;

            public SQLCommandGenerator(string tableName, SqlConnection connection)
            {
                this.tableName = tableName;
                this.connection = connection;
            }

            public SqlCommand GenerateSelectCommand(List<ExportViewModel> columnsToGet = null, string whereClause = null, string orderClause = null)
            {
                var columns = columnsToGet == null || columnsToGet.Count == 0 ? "*" : string.Join(", ", columnsToGet.Select(c => "[" + c.DBColumnName + "]"));
                var command = "SELECT " + columns + " FROM [" + tableName + "]";
                if (!string.IsNullOrWhiteSpace(whereClause))
                    command += " WHERE " + whereClause;
                if (!string.IsNullOrWhiteSpace(orderClause))
                    command += " ORDER BY " + orderClause;
                if (connection.State == System.Data.ConnectionState.Closed)
                    connection.Open();
                return new SqlCommand(command, connection);
            }
        }
    }
}
