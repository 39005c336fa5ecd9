/*
 * A table's name and all its rows as read by GetTableValues.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.Troubleshooting.Models
{
    internal sealed class DbTableData
    {
        public string Name { get; set; }
        public IEnumerable<DbRowTableData> Records { get; set; }
    }
}
