/*
 * Builds parameter arrays for the clustering statements and expands id lists into SQL text.
 */
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Clustering;
using System.Data;


namespace OBROVIK.DataAccess.Data.Clustering.Helpers
{
    public class DbParamHelpers
    {
        /// <summary>
        /// Placeholder text that CreateArrayQuery replaces with a literal list; it keeps its @
        /// because it is replaced as text, not bound.
        /// </summary>
        internal const string instanceParamConst = "@instanceIds";

        internal static IDbDataParameter[] CreateUpdateLastReportParams(IDbController ctr, string instanceId)
        {
            return new[]
            {
                ctr.CreateParameter("instanceId", instanceId)
             };
        }
        internal static IDbDataParameter[] GetInsertParameters(IDbController ctr, InstanceInfo info)
        {
            return new[]
            {
                ctr.CreateParameter("instanceId", info.InstanceId),
                ctr.CreateParameter("ipAddress", info.IpAddress),
                ctr.CreateParameter("masterPort", info.MasterPort),
                ctr.CreateParameter("replicaPort", info.ReplicaPort),
                ctr.CreateParameter("protocol", info.Protocol)

             };
        }
        /// <summary>
        /// Only int[] and string[] are accepted. Strings are quoted with inner quotes doubled, and
        /// ints are joined bare: ["a","o'b"] gives 'a','o''b' and [1,2] gives 1,2.
        /// </summary>
        internal static string CreateArrayQuery<T>(string query, string paramName, T[] array)
        {
            Type t = array.GetType();
            if (t != typeof(int[]) && t != typeof(string[]))
            {
                throw new NotSupportedException("This object array type is not supported");
            }

            string stringArr = string.Empty;

            foreach (T o in array)
            {
                if (t == typeof(int[]))
                {
                    stringArr += "," + o;
                }
                else
                {
                    stringArr += "'" + Convert.ToString(o).Replace("'", "''") + "',";
                }
            }

            // Strips the leading comma of the int form or the trailing comma of the string form;
            // an empty array leaves nothing to strip, and Substring throws.
            stringArr = t == typeof(int[]) ? stringArr.Substring(1, stringArr.Length - 1) : stringArr.Substring(0, stringArr.Length - 1);
            query = query.Replace(paramName, stringArr);
            return query;
        }
    }
}
