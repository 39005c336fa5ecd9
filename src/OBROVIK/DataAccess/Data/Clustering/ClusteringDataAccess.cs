/*
 * Manages the ClusteringInformation table of instances: it adds an instance, lists all instances,
 * selects or deletes instances by id, and refreshes an instance's last report time. Each method
 * opens its own controller. Id lists are written into the SQL text by
 * DbParamHelpers.CreateArrayQuery rather than bound as parameters. The write methods catch every
 * exception and signal failure only by a false return, or not at all.
 */
using OBROVIK.DataAccess.Data.Clustering.Converter;
using OBROVIK.DataAccess.Data.Clustering.Helpers;
using OBROVIK.DataAccess.Data.Clustering.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.Clustering
{
    public class ClusteringDataAccess : BaseDataAccess, Abstract.IClusteringDataAccess
    {
        QueryProvider queryProvider;
        public ClusteringDataAccess()
        {
            // FactoryProvider returns the SQL Server provider whatever DatabaseType is passed.
            queryProvider = FactoryProvider.CreateProvider(Settings.DatabaseType);
        }

        /// <summary>
        /// Exceptions are swallowed, so a failed insert is invisible to the caller; attach and
        /// report times come from GETUTCDATE in the query.
        /// </summary>
        public void AddInstance(Utility.DomainModel.Clustering.InstanceInfo info)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                try
                {
                    var parameters = DbParamHelpers.GetInsertParameters(ctr, info);
                    ctr.ExecuteNonQuery(queryProvider.InsertNewInstanceRecord, parameters);
                }
                catch (Exception)
                {
                }
            }
        }

        public IEnumerable<Utility.DomainModel.Clustering.InstanceInfo> GetInstanceInfo(IEnumerable<string> instanceIds)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                // An empty id list makes CreateArrayQuery throw, and because there is no catch
                // here the exception reaches the caller.
                string finalQuery = DbParamHelpers.CreateArrayQuery(queryProvider.GetInstances, DbParamHelpers.instanceParamConst, instanceIds.ToArray());

                return ctr.Select(finalQuery, ClusteringConverter.GetInstances);
            }
        }

        public IEnumerable<Utility.DomainModel.Clustering.InstanceInfo> GetInstanceList()
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                return ctr.Select(queryProvider.GetInstanceList, ClusteringConverter.GetInstances);
            }
        }

        public bool HaltInstance(IEnumerable<string> instanceIds, bool restart = false)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {
                try
                {
                    string finalQuery = DbParamHelpers.CreateArrayQuery(queryProvider.DeleteInstanceRecord, DbParamHelpers.instanceParamConst, instanceIds.ToArray());
                    ctr.ExecuteNonQuery(finalQuery);
                    // Returns true when the delete runs, even if no id matched; an empty list ends
                    // in the catch and gives false.
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool UpdateLastReportTime(string instanceId)
        {
            using (IDbController ctr = DatabaseFactory.CreateController(Settings, this.ConnectionString))
            {

                try
                {

                    // ExecuteScalar runs the UPDATE; true only means there was no exception, not
                    // that a row with this id existed.
                    ctr.ExecuteScalar(queryProvider.UpdateInstanceReportTime, DbParamHelpers.CreateUpdateLastReportParams(ctr, instanceId));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
