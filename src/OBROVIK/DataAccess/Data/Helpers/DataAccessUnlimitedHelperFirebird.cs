/*
 * Builds a query in which named placeholders are replaced by a SELECT over a new temporary table
 * holding the given objects' public property values. GetSelectUnlimitedQuery first calls
 * GetTemporaryTable, which reflects over T, creates a table named after the current tick count
 * with one column per property, and stores the properties in a field. The bulk copy and the SELECT
 * column list then read that field, so the table must be created first.
 */
using OBROVIK.DataAccess.DbController.Controller;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;

namespace OBROVIK.DataAccess.Data.Helpers
{
    public class DataAccessUnlimitedHelperFirebird : BaseUnlimitedHelper
    {
        private readonly IDbController dbController;
        /// <summary>
        /// Set by GetTemporaryTable and read afterwards by GetSelectUnlimitedQuery; each call
        /// overwrites it on this instance.
        /// </summary>
        private PropertyInfo[] propertyInfos;
        internal DataAccessUnlimitedHelperFirebird(IDbController dbController)
        {
            this.dbController = dbController;
        }

        internal ObjectDataReader<T> GetObjectDataReader<T>(IEnumerable<T> data)
        {
            return new ObjectDataReader<T>(data);
        }

        public override string GetSelectUnlimitedQuery<T>(IEnumerable<T> parameters, string query, params string[] replaceableParameters)
        {
            var tempTableName = GetTemporaryTable(parameters);

            // The controller's connection is cast to SqlConnection, and each property maps to the
            // column of the same name.
            using (var copy = new SqlBulkCopy((SqlConnection)dbController.GetConnection()))
            {
                copy.DestinationTableName = tempTableName;
                foreach (var propertyInfo in propertyInfos)
                {
                    copy.ColumnMappings.Add(propertyInfo.Name, propertyInfo.Name);
                }
                using (var reader = GetObjectDataReader(parameters))
                {
                    copy.WriteToServer((DbDataReader)reader);
                }
            }
            var sb = new StringBuilder();
            foreach (var propertyInfo in propertyInfos)
            {
                sb.Append(" \"" + propertyInfo.Name + "\",");
            }
            // Drops the trailing comma; if T has no public instance properties the builder is
            // empty and setting Length to -1 throws.
            sb.Length -= 1;
            // With properties Id and Name and table 123 this gives SELECT  "Id", "Name" FROM
            // "123".
            var lastSelect = $"SELECT {sb} FROM \"{tempTableName}\"";

            if (replaceableParameters != null)
            {
                foreach (var replaceableParameter in replaceableParameters)
                {
                    if (!string.IsNullOrWhiteSpace(replaceableParameter))
                    {
                        // For parameter "@ids", the text "(@ids)" is deleted, then ":ids" is
                        // replaced by the SELECT.
                        query = query.Replace("(" + replaceableParameter + ")", "");
                        var replacedWhere = replaceableParameter.Remove(0, 1);
                        
                        query = query.Replace(":" + replacedWhere, lastSelect);
                    }
                }
            }

            return query;
        }

        private string GetTemporaryTable<T>(IEnumerable<T> parameters)
        {
            var builder = DateTime.Now.Ticks.ToString();

            propertyInfos = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var sb = new StringBuilder();

            foreach (var propertyInfo in propertyInfos)
            {
                sb.Append(" \"" + propertyInfo.Name + "\" " + GetTableColumnType(propertyInfo.PropertyType) + ",");
            }

            sb.Length -= 1;

            var createTableCommand = $"CREATE GLOBAL TEMPORARY table \"{builder}\" ({sb})";

            dbController.ExecuteNonQuery(createTableCommand);
            // Commits the CREATE so the table exists before the bulk copy writes to it.
            dbController.ExecuteNonQuery("commit;"); 

            return builder;
        }

        /// <summary>
        /// Only int maps to INTEGER; every other type becomes VARCHAR(64).
        /// </summary>
        private string GetTableColumnType(Type t)
        {
            var result = "VARCHAR(64)";

            if (t == typeof(int))
            {
                result = "INTEGER";
            }

            return result;
        }
    }
}
