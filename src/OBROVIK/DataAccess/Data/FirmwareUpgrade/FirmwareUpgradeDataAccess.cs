/*
 * Stores firmware package records in FirmwareServerAgentInfo, keyed by package id. It covers the
 * extraction flag, the server agent details, and removal by file path. Each method opens its own
 * controller, and the SQL comes from the provider selected in the constructor. InsertPackageId
 * guards against duplicate inserts in three ways: an existence check, a second check under a
 * static lock, and catching key violations from MS SQL or Firebird.
 */
using System;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.FirmwareUpgrade.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.Data.FirmwareUpgrade.Helpers;
using OBROVIK.DataAccess.Data.FirmwareUpgrade.Converters;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using System.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade
{
    public class FirmwareUpgradeDataAccess : BaseDataAccess, IFirmwareUpgradeDataAccess
    {
        protected ILogger<FirmwareUpgradeDataAccess> _logger => _lazyLogger.Value;
        /// <summary>
        /// The logger is resolved from the IoC container the first time _logger is read, not when
        /// the object is constructed.
        /// </summary>
        protected readonly Lazy<ILogger<FirmwareUpgradeDataAccess>> _lazyLogger = 
            IoC.Instance().GetLazy<ILogger<FirmwareUpgradeDataAccess>>();

        /// <summary>
        /// Because this object is static, it serializes check-and-insert across all instances, but
        /// only within this process. Writers in other processes are handled by the key-violation
        /// catches.
        /// </summary>
        private static readonly object _packageInsertationLocker = new object();

        private readonly QueryProvider queryProvider;

        public FirmwareUpgradeDataAccess()
        {
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        public StartServerAgentInfo GetStartServerAgentInfo(string packageId)
        {
            StartServerAgentInfo serverAgentInfo;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, base.ConnectionString))
            { 
                var parameters = FirmwareUpgradeDbParamsHelper.CreatePackageIdParams(dbController, packageId);

                serverAgentInfo = dbController.Select(queryProvider.GetStartServerAgentInfo, parameters, FirmwareUpgradeConverter.GetServerAgentInfo);
            }

            return serverAgentInfo;
        }

        /// <summary>
        /// The result starts as true and is combined with the row check, so it is true only when
        /// exactly one row changed.
        /// </summary>
        public bool InsertOrUpdateExtractFirmwarePackageFlag(string packageId, bool isExtracted)
        {
            var result = true;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, base.ConnectionString))
            { 
                var parameters = FirmwareUpgradeDbParamsHelper.CreatePackageIdAndExtractParams(dbController, packageId, isExtracted);


                var numberOfChangedRows = dbController.ExecuteNonQuery(queryProvider.InsertOrUpdateExtractFirmwarePackageFlag, parameters);
                result &= (numberOfChangedRows == 1);
            }

            return result;
        }

        /// <summary>
        /// Runs an UPDATE only. A package id with no row yields 0 changed rows and false, so the
        /// row must first be created by InsertPackageId or by the flag method.
        /// </summary>
        public bool UpdateServerAgentInfo(string packageId, ServerAgentInfo agentInfo)
        {
            var result = true;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, base.ConnectionString))
            {
                var parameters = FirmwareUpgradeDbParamsHelper.CreateUpdateServerAgentInfo(dbController, packageId, agentInfo);

                var numberOfChangedRows = dbController.ExecuteNonQuery(queryProvider.UpdateServerAgentInfo, parameters);
                result &= (numberOfChangedRows == 1);
            }

            return result;

        }

        /// <summary>
        /// Returns true only when this call inserted the row, and false when the id already
        /// existed.
        /// </summary>
        public bool InsertPackageId(string packageId)
        {
            _logger.LogDebug("InsertPackageId(): ID = [" + packageId + "]");

            using (var dbController = DatabaseFactory.CreateController(this.Settings, base.ConnectionString))
            {
                var parameters = FirmwareUpgradeDbParamsHelper.CreatePackageIdParams(dbController, packageId);

                try
                {
                    // This first check runs outside the lock so that ids already known return
                    // without waiting on it.
                    if (dbController.Select(queryProvider.SelectPackageId, parameters, FirmwareUpgradeConverter.IsPackageExist))
                    {
                        _logger.LogDebug("InsertPackageId(): The package ID is not inserted: already exists");                        
                        return false;
                    }

                    lock (_packageInsertationLocker)
                    {
                        _logger.LogDebug("InsertPackageId(): Try to insert the package ID");

                        // Checks again under the lock, because another thread may have inserted
                        // the same id between the first check and acquiring the lock.
                        if (dbController.Select(queryProvider.SelectPackageId, parameters, FirmwareUpgradeConverter.IsPackageExist))
                        {
                            _logger.LogDebug("InsertPackageId(): The package ID has been already inserted");                            
                            return false;
                        }

                        dbController.ExecuteNonQuery(queryProvider.InsertPackageId, parameters);
                        _logger.LogDebug("InsertPackageId(): The package ID is inserted");
                    }

                    return true;
                }
                catch (SqlException e)
                {
                    // A key violation means another writer inserted the same id first, so it is
                    // reported as "already exists". Any other SQL error is rethrown.
                    if (e.Number == SqlKeyViolation)
                    {
                        return false;
                    }

                    throw;
                }
                catch (FirebirdSql.Data.FirebirdClient.FbException e)
                {
                    // This is the Firebird counterpart, comparing ErrorCode against the
                    // key-violation constant. Other Firebird errors are rethrown.
                    if (e.ErrorCode == FbKeyViolation)
                    {
                        return false;
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes by file_path, not by package id, so every row sharing that path is removed. Rows
        /// whose file_path was never set are not matched.
        /// </summary>
        public void RemovePackageInformation(string packagePath)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, base.ConnectionString))
            {
                var parameters = FirmwareUpgradeDbParamsHelper.CreatePackagePathParams(dbController, packagePath);

                dbController.ExecuteNonQuery(queryProvider.RemovePackageInfo, parameters);
            }
        }
    }
}
