/*
 * Supplies Firebird system-table queries that list user tables and describe one table's columns
 * under the aliases the column models read.
 */
namespace OBROVIK.Utility.Troubleshooting.Common.Query
{
    internal sealed class FirebirdQueryProvider : IQueryProvider
    {
        /// <summary>
        /// Skips views, which have view BLR, and system relations, whose system flag is set.
        /// </summary>
        public string GetTableSchemes =>
            @"SELECT rdb$relation_name AS TABLE_NAME
             FROM rdb$relations
             WHERE rdb$view_blr IS NULL
             AND (rdb$system_flag IS NULL OR rdb$system_flag = 0);";

        public string GetTableColumnsScheme =>
            @"SELECT r.RDB$FIELD_NAME AS COLUMN_NAME,
r.RDB$DESCRIPTION AS COLUMN_DESCRIPTION,
r.RDB$DEFAULT_VALUE AS COLUMN_DEFAULT_VALUE,
CASE r.RDB$NULL_FLAG
    WHEN 1 THEN 'NO'
    ELSE 'YES'
END  AS IS_NULLABLE,


CAST(f.RDB$FIELD_LENGTH AS INTEGER) AS COLUMN_LENGTH,
f.RDB$FIELD_PRECISION AS COLUMN_PRECISION,
f.RDB$FIELD_SCALE AS COLUMN_SCALE,
    CASE f.RDB$FIELD_TYPE
        WHEN 261 THEN 'BLOB'
        WHEN 14 THEN 'CHAR'
        WHEN 40 THEN 'CSTRING'
        WHEN 11 THEN 'D_FLOAT'
        WHEN 27 THEN 'DOUBLE'
        WHEN 10 THEN 'FLOAT'
        WHEN 16 THEN 'INT64'
        WHEN 8 THEN 'INTEGER'
        WHEN 9 THEN 'QUAD'
        WHEN 7 THEN 'SMALLINT'
        WHEN 12 THEN 'DATE'
        WHEN 13 THEN 'TIME'
        WHEN 35 THEN 'TIMESTAMP'
        WHEN 37 THEN 'VARCHAR'
        
        ELSE 'UNKNOWN'
    END AS COLUMN_TYPE,
f.RDB$FIELD_SUB_TYPE AS COLUMN_SUBTYPE,

cset.RDB$CHARACTER_SET_NAME AS COLUMN_CHARSET

FROM RDB$RELATION_FIELDS r
    LEFT JOIN RDB$FIELDS f ON r.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME
    LEFT JOIN RDB$CHARACTER_SETS cset ON f.RDB$CHARACTER_SET_ID = cset.RDB$CHARACTER_SET_ID

WHERE r.RDB$RELATION_NAME=@tableName
ORDER BY r.RDB$FIELD_POSITION;";
    }
}
