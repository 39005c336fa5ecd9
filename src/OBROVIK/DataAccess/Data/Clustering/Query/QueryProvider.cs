/*
 * Lists the five clustering SQL texts that a provider must supply to ClusteringDataAccess.
 */
namespace OBROVIK.DataAccess.Data.Clustering.Query
{
    public abstract class QueryProvider
    {
        public abstract string GetInstanceList { get; }
        public abstract string GetInstances { get; }
        public abstract string InsertNewInstanceRecord { get; }
        public abstract string UpdateInstanceReportTime { get; }
        public abstract string DeleteInstanceRecord { get; }

    }
}
