/*
 * Holds standard INFORMATION_SCHEMA queries that list tables and list the columns of a named
 * table.
 */
namespace SchemaQueries;
internal sealed class InformationSchemaQueries
{
	public const string InformationSchemaTablesSql = "SELECT *\r\n            FROM INFORMATION_SCHEMA.TABLES";

	/// <summary>
	/// The aliases rename DATA_TYPE and CHARACTER_MAXIMUM_LENGTH to the names the Firebird column
	/// query also returns.
	/// </summary>
	public const string InformationSchemaColumnsSql = "SELECT \r\n\t            COLUMN_NAME, \r\n\t            DATA_TYPE AS COLUMN_TYPE, \r\n\t            CHARACTER_MAXIMUM_LENGTH AS COLUMN_LENGTH, \r\n\t            CHARACTER_OCTET_LENGTH, \r\n\t            IS_NULLABLE\r\n            FROM INFORMATION_SCHEMA.COLUMNS\r\n            WHERE TABLE_NAME=@tableName";
}
