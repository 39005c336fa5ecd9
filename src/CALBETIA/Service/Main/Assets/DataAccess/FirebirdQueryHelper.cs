/*
 * Builds a comma-separated list of single-quoted SQL string literals with embedded quotes doubled,
 * so ["a", "O'k"] gives 'a','O''k' and a null item gives ''.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace CALBETIA.Service.Main.Assets.DataAccess
{
    public sealed class FirebirdQueryHelper
    {
        public static string FormatStringParameter(IEnumerable<string> strings)
        {
            return string.Join(",", strings.Select(x=>string.Format("'{0}'", x?.Replace("'", "''"))));
        }
    }
}
