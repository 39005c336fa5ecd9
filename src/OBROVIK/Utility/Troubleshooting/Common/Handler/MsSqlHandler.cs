/*
 * Turns one column description into a column type clause in the same way as the Firebird version,
 * except that VARCHAR is written as nvarchar.
 */
using OBROVIK.Utility.Troubleshooting.Models;
using System.IO.Compression;
using System.Text;

namespace OBROVIK.Utility.Troubleshooting.Common.Handler
{
    internal sealed class MsSqlHandler : IKdbHandler
    {
        public string MapColumnType(ColumnScheme columnScheme)
        {
            var sb = new StringBuilder();
            var columnType = columnScheme.Type;
            var currentCulture = StringComparison.OrdinalIgnoreCase;

            // Only VARCHAR is renamed; CHAR and every other type keep their own name lowercased.
            if (columnType.Equals("VARCHAR", currentCulture))
            {
                sb.Append("nvarchar");
            }
            else
            {
                sb.Append(columnType.ToLower());
            }
            
            // Runs on the original type, not the renamed text, so "varchar" with Size 100 gives
            // "nvarchar(100)".
            if (columnType.Equals("VARCHAR", currentCulture) ||
                columnType.Equals("CHAR", currentCulture))
            {
                sb.Append($"({columnScheme.Size})");
            }
            
            if (columnType.Equals("DECIMAL", currentCulture))
            {
                sb.Append("(")
                .Append(columnScheme.Size)
                .Append(")");
            }

            // Only "NO", in any case, adds NOT NULL; "YES" or any other value leaves the clause
            // nullable.
            if (columnScheme.IsNullable.Equals("NO", currentCulture))
            {
                sb.Append(" NOT NULL");
            }

            return sb.ToString();
        }
    }
}
