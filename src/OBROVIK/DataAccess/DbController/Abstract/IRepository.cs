/*
 * Contract for running raw query strings: row-count commands, table-returning reads and a batch of
 * scalar queries.
 */
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.DbController.Abstract
{
    public interface IRepository
    {        
        int ExecuteNonQuery(string queryString);

        DataTable ExecuteReader(string queryString);

        IEnumerable<object> ExecuteMultipleScalar(IEnumerable<string> queryStrings);
    }
}
