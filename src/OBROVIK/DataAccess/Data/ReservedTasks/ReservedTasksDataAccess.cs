/*
 * Declares an internal data-access class derived from BaseDataAccess with no members of its own.
 */
using System.Data.SqlClient;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.Communication;

namespace OBROVIK.DataAccess.Data.ReservedTasks
{
    internal class ReservedTasksDataAccess : BaseDataAccess
    {
    }
}
