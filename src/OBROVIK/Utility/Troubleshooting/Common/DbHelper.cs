/*
 * Reads table names, column definitions and full table contents for the backup. The Settings and
 * ConnectionString properties must be set before any call, because every method creates and
 * disposes its own controller from them. The query provider is chosen from Settings as either the
 * MS SQL or the Firebird variant. Column definitions are fetched with a single tableName
 * parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Troubleshooting.Common.Query;
using OBROVIK.Utility.Troubleshooting.Models;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class DbHelper
    {
        internal static IDbDataParameter[] CreateTableColumnSchemeDbParams(IDbController dbController, string tableName)
        {
            var dbParams = new[]
                                {
                                    dbController.CreateParameter("tableName", tableName)
                                };

            return dbParams;
        }

        public DatabaseSettings Settings { get; set; }

        public string ConnectionString { get; set; }

        public List<string> GetTableNames(string connectionString)
        {
            var result = new List<string>();
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var provider = QueryProvider.CreateQueryProvider<MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
                // DbConverter.GetMultipleTableScheme maps every returned row to a TableScheme.
                var data = controller.Select<IList<TableScheme>>(provider.GetTableSchemes, DbConverter.GetMultipleTableScheme);
                // Names are sorted with the default string comparer. DbManager exports both backup
                // files in this order.
                result.AddRange(data
                    .Select(x => x.Name)
                    .OrderBy(x => x));
            }
            return result;
        }

        public DbTableScheme GetTableScheme(IDbConnection connection, string tableName)
        {
            var result = new DbTableScheme();

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var provider = QueryProvider.CreateQueryProvider<MsSqlQueryProvider, FirebirdQueryProvider>(Settings);

                var dbParams = CreateTableColumnSchemeDbParams(controller, tableName);

                var data = controller.Select<IList<ColumnScheme>>(
              provider.GetTableColumnsScheme,
                            dbParams, DbConverter.GetMultipleColumnScheme);

                result.AddRange(data);
            }

            return result;
        }

        public DbTableData GetTableValues(IDbConnection connection, string tableName)
        {
            var result = new DbTableData
            {
                Name = tableName
            };
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var provider = QueryProvider.CreateQueryProvider<MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
                var dbParams = CreateTableColumnSchemeDbParams(controller, tableName);
                // Columns are fetched first so the SELECT lists them explicitly, in the order the
                // column query returns them. DbManager relies on this order matching the scheme
                // when it writes inserts.
                var tableColumnNames = controller.Select<IList<ColumnScheme>>(provider.GetTableColumnsScheme,
                           dbParams, DbConverter.GetMultipleColumnScheme).Select(x => x.Name);

                var sb = new StringBuilder();

                string sql;

                // Quoting style follows the controller's concrete class, not the settings.
                if (controller is FirebirdDbController)
                {
                    foreach (var columnName in tableColumnNames)
                    {
                        // Firebird identifiers are double-quoted, with any embedded quote doubled:
                        // a"b becomes "a""b".
                        sb.Append($"\"{columnName?.Replace("\"", "\"\"")}\", ");
                    }
                    // Drops the final ", " separator. For example, "\"A\", \"B\", " becomes
                    // "\"A\", \"B\"". When no column was appended, the builder is left as it is.
                    if (sb.Length > 2)
                    {
                        sb.Remove(sb.Length - 2, 2);
                    }
                    sql = $"SELECT {sb} FROM \"{tableName?.Replace("\"", "\"\"")}\"";
                }
                else
                {
                    foreach (var columnName in tableColumnNames)
                    {
                        // SQL Server identifiers are bracketed, with any closing bracket doubled:
                        // a]b becomes [a]]b].
                        sb.Append($"[{columnName?.Replace("]", "]]")}], ");
                    }
                    if (sb.Length > 2)
                    {
                        sb.Remove(sb.Length - 2, 2);
                    }
                    sql = $"SELECT {sb} FROM [{tableName?.Replace("]", "]]")}]";
                }
               
                var dbCommand = controller.CreateCommand(sql, dbParams);
                using (var dataReader = dbCommand.ExecuteReader())
                {
                    // All rows are loaded into memory as text before the method returns.
                    result.Records = DbConverter.GetMultipleTableData(dataReader);
                }

                dbCommand.Parameters.Clear();
            }
            return result;
        }
    }
}
