/*
 * Turns one column description into a lowercase column type clause, for example VARCHAR with Size
 * 50 and IsNullable "NO" becomes "varchar(50) NOT NULL".
 */
using OBROVIK.Utility.Troubleshooting.Models;
using System.Text;

namespace OBROVIK.Utility.Troubleshooting.Common.Handler
{
    internal sealed class FirebirdHandler : IKdbHandler
    {
        /// <summary>
        /// Evaluates to 8192.
        /// </summary>
        public static int PageSize = 8 * 1024;

        public string MapColumnType(ColumnScheme columnScheme)
        {
            var sb = new StringBuilder();
            var columnType = columnScheme.Type;

            // The type is lowercased before any check, but the checks below ignore case, so
            // "varchar" and "VARCHAR" both get a size suffix; DECIMAL gets only Size, with no
            // separate scale.
            sb.Append(columnType.ToLower());

            var currentCulture = StringComparison.OrdinalIgnoreCase;
            if (columnType.Equals("VARCHAR", currentCulture) ||
                columnType.Equals("CHAR", currentCulture))
            {
                sb.Append("(")
                    .Append(columnScheme.Size)
                    .Append(")");
            }
            else if (columnType.Equals("DECIMAL", currentCulture))
            {
                sb.Append("(")
                .Append(columnScheme.Size)
                .Append(")");
            }

            if (columnScheme.IsNullable.Equals("NO", currentCulture))
            {
                sb.Append(" NOT NULL");
            }

            return sb.ToString();
        }
    }
}
