/*
 * Loads a collection of objects into a newly created temporary table, then rewrites a caller's
 * query so that placeholder tokens become a SELECT over that table. GetSelectUnlimitedQuery calls
 * GetTemporaryTable first; that call builds the table from the public instance properties of T and
 * stores them in propertyInfos. The column mapping, the insert parameters and the select list all
 * read that field afterwards, so the table must be built before any of them. On MSSQL the rows are
 * streamed through SqlBulkCopy using ObjectDataReader; on other databases one parameterized INSERT
 * runs for each item.
 */
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System.Reflection;
using System;
using System.Text;
using System.Data.SqlClient;
using System.Linq;
using System.Data;

namespace OBROVIK.DataAccess.Data.Helpers
{
    public class DataAccessUnlimitedHelper : BaseUnlimitedHelper
    {
        private readonly IDbController dbController;
        /// <summary>
        /// Holds the public instance properties of the last T passed to GetTemporaryTable. Each
        /// call overwrites it, and the rest of GetSelectUnlimitedQuery reads it.
        /// </summary>
        private PropertyInfo[] propertyInfos;
        public DataAccessUnlimitedHelper(IDbController dbController)
        {
            this.dbController = dbController;
        }
        public ObjectDataReader<T> GetObjectDataReader<T>(IEnumerable<T> data)
        {
            return new ObjectDataReader<T>(data);
        }
        public override string GetSelectUnlimitedQuery<T>(IEnumerable<T> parameters, string selectQuery, params string[] replaceableParameters)
        {
            string tempTable = GetTemporaryTable(parameters);

            if (dbController.GetDatabaseName() == DatabaseName.MSSQL)
            {
                using var sqlBulkCopy = new SqlBulkCopy((SqlConnection)dbController.GetConnection());
                sqlBulkCopy.DestinationTableName = tempTable;
                foreach (var propertyInfo in propertyInfos)
                {
                    // Columns are mapped by name, so each reader column and its table column come
                    // from the same property name.
                    sqlBulkCopy.ColumnMappings.Add(propertyInfo.Name, propertyInfo.Name);
                }

                using var reader = GetObjectDataReader(parameters);
                sqlBulkCopy.WriteToServer(reader);

            }
            else
            {
                IEnumerable<string> propertyInfosName = propertyInfos.Select(pi => pi.Name);
                string columnNames = string.Join(", ", propertyInfosName.ToArray());

                IEnumerable<string> parameterNames = propertyInfos.Select(pi => "@" + pi.Name);
                string parameterList = string.Join(", ", parameterNames.ToArray());

                string insertQuery = $"INSERT INTO {tempTable} ({columnNames}) VALUES ({parameterList})";
                foreach (var parameter in parameters)
                {
                    // Runs one statement per item, so 1,000 items cost 1,000 INSERT round trips;
                    // each parameter is named after its property, matching the @Name placeholders.
                    var dbDataParameters = propertyInfos.Select(pi => dbController.CreateParameter(pi.Name, pi.GetValue(parameter)));
                    dbController.ExecuteNonQuery(insertQuery, dbDataParameters.ToArray());
                }
            }

            var sb = new StringBuilder();
            foreach (PropertyInfo o in propertyInfos)
            {
                sb.Append(o.Name + ",");
            }
            sb.Length -= 1;
            // For properties Id and Name, this gives "SELECT Id,Name FROM #temp…".
            string selectTempTableQuery = string.Format("SELECT {0} FROM {1}", sb, tempTable);

            // If no tokens are given, the query comes back unchanged even though the table was
            // filled.
            if (replaceableParameters != null)
            {
                foreach (var par in replaceableParameters)
                {
                    if (!string.IsNullOrWhiteSpace(par))
                    {
                        // Every occurrence of the token is replaced, so "WHERE x IN (@ids)" with
                        // token "@ids" becomes "WHERE x IN (SELECT Id FROM #temp…)".
                        selectQuery = selectQuery.Replace(par, selectTempTableQuery);
                    }
                }
            }

            return selectQuery;
        }
        private string GetTemporaryTable<T>(IEnumerable<T> parameters)
        {
            // The tick count makes each call's name distinct. Firebird gets a plain name because
            // it uses a global temporary table; the other databases get the # prefix.
            string tableName = dbController.GetDatabaseName() == DatabaseName.FIREBIRD ? $"temp{DateTime.Now.Ticks}" : $"#temp{DateTime.Now.Ticks}";
            propertyInfos = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);


            var sb = new StringBuilder();
            foreach (PropertyInfo property in propertyInfos)
            {
                sb.Append(property.Name + " " + GetTableColumnType(property.PropertyType, dbController.GetDatabaseName()) + ",");
            }
            // Removes the trailing comma. If T has no public properties, Length would become -1
            // and throw before any table exists.
            sb.Length -= 1;
            string temporaryTableQuery = dbController.GetDatabaseName() == DatabaseName.FIREBIRD ? $"CREATE GLOBAL TEMPORARY TABLE {tableName} ({sb}) ON COMMIT PRESERVE ROWS" : $"CREATE TABLE {tableName} ({sb})";
            dbController.ExecuteNonQuery(temporaryTableQuery);

            // A type with one property indexes that property. Otherwise exactly one name
            // containing "id" in any case is indexed (for example UserId). SingleOrDefault throws
            // when two names match, such as Id and ParentId, and no index is made when none match.
            var idProperty = propertyInfos.Length == 1 ? propertyInfos[0] : null;
            if (idProperty == null)
            {
                idProperty = propertyInfos.SingleOrDefault(i => -1 != i.Name.IndexOf("id", StringComparison.InvariantCultureIgnoreCase));
            }
            if (idProperty != null)
            {
                dbController.ExecuteNonQuery("CREATE INDEX " + tableName + "_Index ON " + tableName + "(" + idProperty.Name + ");");
            }

            return tableName;
        }
        private string GetTableColumnType(Type t, DatabaseName databaseName)
        {
            // Every type except int maps to a 64-character text column, so long, DateTime and
            // string values all share that type.
            string columnType = databaseName == DatabaseName.FIREBIRD ? "varchar(64)" : "nvarchar(64)";

            if (t == typeof(int))
            {
                columnType = "int";
            }

            return columnType;
        }
    }
}
