/*
 * One table's column definitions in the order the column query returns them.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.Troubleshooting.Models
{
    internal sealed class DbTableScheme : List<ColumnScheme>
    {
    }
}
