/*
 * Turns rows from an IDataReader into smart-discovery models. Each list method hands a one-row
 * mapper to ModelsFrom, which collects every remaining row, while the disconnected count reads a
 * single scalar instead. The mappers look columns up by the names the query providers select, so a
 * change to a query's column list needs a matching change here. The reader only moves forward, so
 * each method consumes the rows it reads.
 */
namespace OBROVIK.DataAccess.Data.SmartDiscovery.Converter
{
    using Models;
    using global::System.Collections.Generic;
    using global::System.Data;
    using OBROVIK.Utility.Common.Common;
    using global::System;
    using OBROVIK.DataAccess.DbController.Extensions;
    using OBROVIK.Utility.DomainModel.Device.Enums;

    public class SmartDiscoveryConverter
    {
        #region Methods

        internal static List<DeviceIpInfo> GetDeviceIps(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneDeviceIp);
        }

        internal static int GetDisconnectedDeviceCount(IDataReader dataReader)
        {
            // -1 is what the caller gets when the reader returns no rows; if several rows come
            // back, the first column of the last one wins.
            int disconnectedDeviceCount = -1;
            while (dataReader.Read())
            {
                disconnectedDeviceCount = Convert.ToInt32(dataReader.GetValue(0));
            }
            return disconnectedDeviceCount;
        }

        internal static IEnumerable<int> GetUnresolvedTaskIds(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTaskId);
        }

        internal static IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryResults(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneSmartDiscoveryInfoFrom);
        }

        private static SmartDiscoveryJobInfo OneSmartDiscoveryInfoFrom(IDataReader dataReader)
        {
            return new SmartDiscoveryJobInfo
            {
                SmartDiscoveryStartTime = dataReader.GetDateTime(dataReader.GetOrdinal("before_ts")),
                SmartDiscoveryEndTime = dataReader.GetDateTime(dataReader.GetOrdinal("after_ts")),
                ConnectedDevicesBeforeSmartDiscovery = dataReader.GetInt32(dataReader.GetOrdinal("before_count")),
                ConnectedDevicesAfterSmartDiscovery = dataReader.GetInt32(dataReader.GetOrdinal("after_count"))
            };
        }

        private static int OneTaskId(IDataReader dataReader)
        {
            // Reads the first column by position, so the query must select task_id first;
            // Convert.ToInt32 accepts whichever numeric type the database driver returns.
            return Convert.ToInt32(dataReader.GetValue(0));
        }

        private static DeviceIpInfo OneDeviceIp(IDataReader dataReader)
        {
            return new DeviceIpInfo
            {
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                IpAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address")),
                SortableIp = IpHelper.GetSortableIp(dataReader.GetString(dataReader.GetOrdinal("sortable_ip"))),
                Status = dataReader.GetEnum<DeviceStatus>("status"),
            };
        }

        /// <summary>
        /// Calls convertOneRow once per row while Read returns true, so the mapper must read only
        /// the current row and never advance the reader itself; a reader with no rows gives an
        /// empty list, not null.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            List<T> modelList = new List<T>();
            while (dataReader.Read())
            {
                T taskAcknowledgement = convertOneRow(dataReader);
                modelList.Add(taskAcknowledgement);
            }
            return modelList;
        }

        #endregion Methods
    }
}
