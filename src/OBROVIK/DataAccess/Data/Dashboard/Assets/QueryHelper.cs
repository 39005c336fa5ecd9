namespace OBROVIK.DataAccess.Data.Dashboard.Assets
{
    using global::System.Collections.Generic;
    using global::System.Linq;

    /// <summary>
    /// Helper class which contains working with query methods.
    /// </summary>
    internal static class QueryHelper
    {
        /// <summary>
        /// Gets the device ids in sql format.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        internal static string GetDeviceIdsSqlFormat(IEnumerable<string> deviceIds)
        {
            // Single quotes are doubled so each id forms a valid SQL string literal; a null id
            // becomes an empty literal.
            return string.Join(",", deviceIds.Select(id => "'" + id?.Replace("'", "''") + "'"));
        }
    }
}
