namespace OBROVIK.DataAccess.Data.SmartDiscovery
{
    using OBROVIK.DataAccess.Data.Abstract;
    using global::System.Collections.Generic;
    using OBROVIK.DataAccess.DbController;
    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using Query;
    using Models;
    using global::System;
    using Converter;
    using global::System.Data;
    using Helper;

    public class SmartDiscoveryDataAccess : BaseDataAccess, ISmartDiscoveryDataAccess
    {
        #region Constructors 

        public SmartDiscoveryDataAccess()
        {
            // The factory picks the MsSql or Firebird query set from Settings, so every SQL text
            // here has a twin per engine.
            _provider = DatabaseFactory.CreateQueryProvider<
                QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        #endregion Constructors 

        #region Methods 

        /// <summary>
        /// Adds the smart discovery entry. 
        /// </summary>
        /// <param name="taskId" type="int">
        ///     <para>
        ///         The task id. 
        ///     </para>
        /// </param>
        /// <param name="deviceCount" type="int">
        ///     <para>
        ///         Number of devices before the Smart Discovery task was started.
        ///     </para>
        /// </param>
        public void AddSmartDiscoveryEntry(int taskId, int deviceCount)
        {
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only beforeCount is passed, so the insert gets taskId, beforeCount and beforeTs.
                // A deviceCount of exactly -1 is dropped as "absent", and the insert would then
                // lack its parameters.
                IDbDataParameter[] parameterList = DbParamSmartDiscoveryHelper.CreateDbParameter(
                    db, taskId, deviceCount).ToArray();
                db.ExecuteNonQuery(_provider.AddSmartDiscovery, parameterList);
            }
        }

        /// <summary>
        /// Gets the device ips. 
        /// </summary>
        /// <returns>
        ///     <para>
        ///         the deviceIpInfo list
        ///     </para>
        /// </returns>
        public IEnumerable<DeviceIpInfo> GetDeviceIps()
        {
            IEnumerable<DeviceIpInfo> deviceIpInfoList = null;
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The connection is disposed on leaving the using block, so the converter must
                // have read every row into a list before that happens.
                deviceIpInfoList = db.Select(
                    _provider.GetDeviceIps, SmartDiscoveryConverter.GetDeviceIps);
            }
            return deviceIpInfoList;
        }

        /// <summary>
        /// Gets the disconnected device count. 
        /// </summary>
        /// <returns>
        ///     <para>
        ///         the disconnected device count. 
        ///     </para>
        /// </returns>
        public int GetDisconnectedDeviceCount()
        {
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Yields -1 if the query returns no row, since the converter starts from -1.
                return db.Select(_provider.DisconnectedDeviceCount, SmartDiscoveryConverter.GetDisconnectedDeviceCount);
            }
        }

        /// <summary>
        ///     Gets the unresolved TaskId list. 
        /// </summary>
        public IEnumerable<int> GetUnresolvedTaskIds()
        {
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return db.Select(_provider.UnresolvedTaskIds, SmartDiscoveryConverter.GetUnresolvedTaskIds);
            }
        }

        /// <summary>
        /// Updates the smart disovery entry. 
        /// </summary>
        /// <param name="taskId" type="int">
        ///     <para>
        ///         The task id. 
        ///     </para>
        /// </param>
        /// <param name="deviceCount" type="int">
        ///     <para>
        ///         Total number of Devices after the Smart Discovery task was completed. 
        ///     </para>
        /// </param>
        public void UpdateSmartDisoveryEntry(int taskId, int deviceCount)
        {
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // -1 skips the before parameters, so only taskId, afterCount and afterTs are
                // bound. A deviceCount of -1 would also be skipped.
                IDbDataParameter[] parameterList = DbParamSmartDiscoveryHelper.CreateDbParameter(
                    db, taskId, -1, deviceCount).ToArray();
                db.ExecuteNonQuery(_provider.UpdateSmartDiscovery, parameterList);
            }
        }

        /// <summary> 
        /// Gets the smart discovery results. 
        /// </summary>
        /// <returns> 
        ///     <para>
        ///         The smartDiscoveryJobInfo list. 
        ///     </para>
        /// </returns>
        public IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryResults(DateTime? timestamp)
        {
            using (IDbController db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // timestamp must be non-null; calling .Value on null throws
                // InvalidOperationException.
                IDbDataParameter[] parameterList = DbParamSmartDiscoveryHelper
                    .CreateTsParameter(db, timestamp.Value).ToArray();
                return db.Select(_provider.GetSmartDiscoveryResults, parameterList,
                    SmartDiscoveryConverter.GetSmartDiscoveryResults);
            }
        }

        #endregion Methods 

        /// <summary> 
        ///     Holds an object to access the DB. 
        /// </summary>
        private readonly QueryProvider _provider;
    }

}
