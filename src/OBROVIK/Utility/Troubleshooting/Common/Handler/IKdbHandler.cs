/*
 * Contract for turning a column description into a column type clause.
 */
using OBROVIK.Utility.Troubleshooting.Models;

namespace OBROVIK.Utility.Troubleshooting.Common.Handler
{
    internal interface IKdbHandler
    {
        string MapColumnType(ColumnScheme columnScheme);
    }
}
