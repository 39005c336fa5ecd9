/*
 * Holds the SQL text for reading a Firebird schema. One query lists user tables, and the other
 * lists one table's columns through an @tableName parameter. Its aliases COLUMN_NAME, COLUMN_TYPE,
 * COLUMN_LENGTH and IS_NULLABLE match those in the information-schema queries.
 */
namespace SchemaQueries;
internal sealed class FirebirdSchemaQueries
{
	/// <summary>
	/// Rows with a view BLR are views, so they are dropped, and a NULL system flag counts as a user
	/// table just as 0 does.
	/// </summary>
	internal const string FirebirdTableListSql = "SELECT rdb$relation_name AS TABLE_NAME\r\n             FROM rdb$relations\r\n             WHERE rdb$view_blr IS NULL\r\n             AND (rdb$system_flag IS NULL OR rdb$system_flag = 0);";

	/// <summary>
	/// The LEFT JOINs keep a column even when it has no matching field or character-set row, and
	/// then the CASE on a NULL type falls to 'UNKNOWN'. Only a null flag of 1 gives 'NO'.
	/// </summary>
	internal const string FirebirdColumnListSql = "SELECT r.RDB$FIELD_NAME AS COLUMN_NAME,\r\nr.RDB$DESCRIPTION AS COLUMN_DESCRIPTION,\r\nr.RDB$DEFAULT_VALUE AS COLUMN_DEFAULT_VALUE,\r\nCASE r.RDB$NULL_FLAG\r\n    WHEN 1 THEN 'NO'\r\n    ELSE 'YES'\r\nEND  AS IS_NULLABLE,\r\n\r\n\r\nCAST(f.RDB$FIELD_LENGTH AS INTEGER) AS COLUMN_LENGTH,\r\nf.RDB$FIELD_PRECISION AS COLUMN_PRECISION,\r\nf.RDB$FIELD_SCALE AS COLUMN_SCALE,\r\n    CASE f.RDB$FIELD_TYPE\r\n        WHEN 261 THEN 'BLOB'\r\n        WHEN 14 THEN 'CHAR'\r\n        WHEN 40 THEN 'CSTRING'\r\n        WHEN 11 THEN 'D_FLOAT'\r\n        WHEN 27 THEN 'DOUBLE'\r\n        WHEN 10 THEN 'FLOAT'\r\n        WHEN 16 THEN 'INT64'\r\n        WHEN 8 THEN 'INTEGER'\r\n        WHEN 9 THEN 'QUAD'\r\n        WHEN 7 THEN 'SMALLINT'\r\n        WHEN 12 THEN 'DATE'\r\n        WHEN 13 THEN 'TIME'\r\n        WHEN 35 THEN 'TIMESTAMP'\r\n        WHEN 37 THEN 'VARCHAR'\r\n        \r\n        ELSE 'UNKNOWN'\r\n    END AS COLUMN_TYPE,\r\nf.RDB$FIELD_SUB_TYPE AS COLUMN_SUBTYPE,\r\n\r\ncset.RDB$CHARACTER_SET_NAME AS COLUMN_CHARSET\r\n\r\nFROM RDB$RELATION_FIELDS r\r\n    LEFT JOIN RDB$FIELDS f ON r.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME\r\n    LEFT JOIN RDB$CHARACTER_SETS cset ON f.RDB$CHARACTER_SET_ID = cset.RDB$CHARACTER_SET_ID\r\n\r\nWHERE r.RDB$RELATION_NAME=@tableName\r\nORDER BY r.RDB$FIELD_POSITION;";
}
