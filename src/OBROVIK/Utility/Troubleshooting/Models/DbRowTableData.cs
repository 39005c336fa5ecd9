/*
 * One table row whose fields are in reader column order.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.Troubleshooting.Models
{
    internal sealed class DbRowTableData : List<DbColumnData>
    {
    }
}
