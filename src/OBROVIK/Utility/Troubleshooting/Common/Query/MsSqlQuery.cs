/*
 * Holds SQL Server INFORMATION_SCHEMA queries as constants on MsSqlQuery, and the same text as
 * IQueryProvider properties on MsSqlQueryProvider.
 */
namespace OBROVIK.Utility.Troubleshooting.Common.Query
{
    internal sealed class MsSqlQuery
    {
        public const string GetTableSchemes =
            @"SELECT *
            FROM INFORMATION_SCHEMA.TABLES";

        public const string GetTableColumnsScheme =
            @"SELECT 
	            COLUMN_NAME, 
	            DATA_TYPE AS COLUMN_TYPE, 
	            CHARACTER_MAXIMUM_LENGTH AS COLUMN_LENGTH, 
	            CHARACTER_OCTET_LENGTH, 
	            IS_NULLABLE
            FROM INFORMATION_SCHEMA.COLUMNS
            WHERE TABLE_NAME=@tableName";
    }

    internal sealed class MsSqlQueryProvider : IQueryProvider
    {
        public string GetTableSchemes =>
            @"SELECT *
            FROM INFORMATION_SCHEMA.TABLES";

        /// <summary>
        /// DATA_TYPE comes back lowercase, which the handlers accept because they compare ignoring
        /// case. CHARACTER_MAXIMUM_LENGTH is NULL for non-character types, and there is no ORDER
        /// BY, so the query sets no column order.
        /// </summary>
        public string GetTableColumnsScheme =>
            @"SELECT 
	            COLUMN_NAME, 
	            DATA_TYPE AS COLUMN_TYPE, 
	            CHARACTER_MAXIMUM_LENGTH AS COLUMN_LENGTH, 
	            CHARACTER_OCTET_LENGTH, 
	            IS_NULLABLE
            FROM INFORMATION_SCHEMA.COLUMNS
            WHERE TABLE_NAME=@tableName";
    }
}
