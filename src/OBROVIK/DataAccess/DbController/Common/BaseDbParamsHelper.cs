/*
 * Expands list-valued filters into one bound parameter per value, so a list of values can be
 * passed as query parameters. Each helper rewrites the query text by replacing a placeholder with
 * generated parameter names. It then asks the supplied IDbController to create the matching
 * parameters. The rewritten query and its parameters are returned together in an
 * IDbDataParameterForList, or the query is extended in place through ref.
 */
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.DbController.Common
{
    public class BaseDbParamsHelper
    {
        public static IDbDataParameterForList CreateListParams(IDbController dbController, object[] values, string paramName, string query, IEnumerable<IDbDataParameter> totalParameters = null)
        {
            var dbParameterForFilter = new IDbDataParameterForList();
            dbParameterForFilter.ChangeValue(new List<IDbDataParameter>());
            // Example: values {5,7} and paramName "@ids" turn "IN (@ids)" into "IN
            // (@_p0_0,@_p0_1)"; Replace is plain text, so every occurrence of paramName is
            // substituted.
            dbParameterForFilter.Query = query.Replace(paramName, string.Join(",", Enumerable.Range(0, values.Length).Select(m => "@_p0_" + m)));
            for (int i = 0; i < values.Length; i++)
            {
                var parameter = dbController.CreateParameter("@_p0_" + i, values[i]);
                dbParameterForFilter.ChangeValue().Add(parameter);
            }

            // Extra parameters are appended unchanged after the generated list parameters.
            if (totalParameters != null)
            {
                foreach (var parameter in totalParameters)
                {
                    dbParameterForFilter.ChangeValue().Add(parameter);
                }
            }
            return dbParameterForFilter;
        }
        public static IDbDataParameterForList CreateListParamsFirebird(IDbController dbController, string[] values, string paramName, string query, string dataType)
        {
            var dbParameterForFilter = new IDbDataParameterForList();
            dbParameterForFilter.ChangeValue(new List<IDbDataParameter>());
            string param1 = paramName.Remove(0, 1);
            // Example: two values with dataType "VARCHAR(10)" give "param0 VARCHAR(10) =
            // @param0,param1 VARCHAR(10) = @param1" in place of paramName.
            string param = string.Join(",", Enumerable.Range(0, values.Length).Select(m => $"param{m} {dataType} = @param{m}"));
            dbParameterForFilter.Query = query.Replace(paramName, param);
            var holeParams = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                var parameter = dbController.CreateParameter("@param" + i, values[i]);
                holeParams.Append($":param{i},");
                dbParameterForFilter.ChangeValue().Add(parameter);
            }
            // The trailing comma is trimmed, so ":param0,:param1," becomes ":param0,:param1". This
            // list then replaces ":" plus paramName without its first character. An empty values
            // array makes Remove(-1) throw ArgumentOutOfRangeException, so at least one value is
            // required.
            string p = holeParams.ToString().Remove(holeParams.Length - 1);
            dbParameterForFilter.Query = dbParameterForFilter.Query.Replace(":" + param1, p);
            return dbParameterForFilter;
        }

        public static List<IDbDataParameter> AddListCriteria(IDbController dbController, IEnumerable<string> values, string fieldName, ref string query)
        {
            // Example: fieldName "Code" with {"A","B"} appends ("Code" IN (@_Code_0,@_Code_1)) to
            // the query with no separator; Zip then pairs each name with its value.
            var parameters = Enumerable.Range(0, values.Count()).Select(m => $"@_{fieldName}_{m}");
            query = query + $"(\"{fieldName}\" IN ({string.Join(",", parameters)}))";
            return parameters.Zip(values, (name, value) => dbController.CreateParameter(name, value)).ToList();
        }
    }
}
