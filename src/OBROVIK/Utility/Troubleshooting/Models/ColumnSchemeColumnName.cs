/*
 * Result column names that the column queries alias, used to read rows.
 */
namespace OBROVIK.Utility.Troubleshooting.Models
{
    internal static class ColumnSchemeColumnName
    {
        public const string ColumnName = "COLUMN_NAME";
        public const string ColumnType = "COLUMN_TYPE";
        public const string ColumnSize = "COLUMN_LENGTH";
        public const string AllowDbNull = "IS_NULLABLE";
    }
}
