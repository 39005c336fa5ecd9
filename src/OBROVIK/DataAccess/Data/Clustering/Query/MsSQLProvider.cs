/*
 * Maps each clustering QueryProvider property to its constant in the SQL Server Queries class; it
 * is the only provider FactoryProvider creates.
 */
namespace OBROVIK.DataAccess.Data.Clustering.Query
{
    public class MsSQLProvider : QueryProvider
    {
        public override string DeleteInstanceRecord
        {
            get
            {
                return Queries.DeleteQuery;
            }
        }

        public override string GetInstanceList
        {
            get
            {
                return Queries.GetInstanceInfoList;
            }
        }

        public override string GetInstances
        {
            get
            {
                return Queries.GetQuery;

            }
        }

        public override string InsertNewInstanceRecord
        {
            get
            {
                return Queries.InsertQuery;
            }
        }

        public override string UpdateInstanceReportTime
        {
            get
            {
                return Queries.UpdateQuery;
            }
        }
    }
}
