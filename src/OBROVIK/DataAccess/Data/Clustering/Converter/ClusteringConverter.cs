/*
 * Turns query result rows into InstanceInfo objects: GetInstances loops over the reader with the
 * generic helper, and each row is mapped by column name.
 */
using OBROVIK.Utility.DomainModel.Clustering;
using OBROVIK.Utility.DomainModel.Clustering.Enum;
using System.Data;

namespace OBROVIK.DataAccess.Data.Clustering.Converter
{
    public class ClusteringConverter
    {
        internal static List<InstanceInfo> GetInstances(IDataReader reader)
        {
            return GetInstancesFromReader<InstanceInfo>(reader,
                                               GetInstanceInfoFromReader);
        }

        /// <summary>
        /// Columns are found by name, so the SELECT must return these exact names; ports are read
        /// as strings, and Status is set to Running for every row instead of being read.
        /// </summary>
        internal static InstanceInfo GetInstanceInfoFromReader(IDataReader reader)
        {
            return new()
            {
                InstanceId = reader.GetString(reader.GetOrdinal("instance_id")),
                IpAddress = reader.GetString(reader.GetOrdinal("ip_address")),
                MasterPort = reader.GetString(reader.GetOrdinal("master_port")),
                ReplicaPort = reader.GetString(reader.GetOrdinal("replica_port")),
                AttachTime = reader.GetDateTime(reader.GetOrdinal("attach_time")),
                LastReportTime = reader.GetDateTime(reader.GetOrdinal("last_report_time")),
                Protocol = reader.GetString(reader.GetOrdinal("protocol")),
                Status = InstanceStatus.Running
            };
        }

        /// <summary>
        /// Reads until Read returns false, so an empty result gives an empty list.
        /// </summary>
        private static List<T> GetInstancesFromReader<T>(IDataReader reader, Func<IDataReader, T> convertOneRow)
        {
            var arrayInstance = new List<T>();
            while (reader.Read())
            {
                var info = convertOneRow(reader);
                arrayInstance.Add(info);
            }

            return arrayInstance;
        }
    }
}
