/*
 * Imports a parsed bundle of devices, users and SMTP settings into the database and reports the
 * counts in an ImportResult. Import runs the three steps in a fixed order and passes one result
 * object, which the device and user steps fill in place. Each device and each user gets its own
 * controller from DatabaseFactory, so a failure is logged and the loop goes on to the next item.
 * Query text comes from providers created at construction for either MS SQL or Firebird.
 */
namespace OBROVIK.DataAccess.Data.ImportKna
{
    using System;
    using global::System.Collections.Generic;
    using Abstract;
    using global::OBROVIK.DataAccess.DbController.Common;
    using DbController;
    using Device;
    using Utility.DomainModel.ImportKna;
    using Utility.DomainModel.SystemConfiguration;
    using Utility.DomainModel.Users.Enums;
    using global::OBROVIK.DataAccess.DbController.Controller;
    using ImportKna.Query;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;
    using Users;
    using Users.Converters;
    using Utility.Common.Security.Logger;
    using Utility.Ioc;

    public class ImportKnaDataAccess : BaseDataAccess, IImportKnaDataAccess
    {
        /// <summary>
        /// Configuration key under which the SMTP settings are stored as JSON.
        /// </summary>
        private readonly string _smtpServerSettingsKey = "smtpServerSettings";
        private readonly IQueryProvider _provider;
        private readonly Device.Query.QueryProvider _deviceQueryProvider;
        private readonly Users.Query.QueryProvider _userProvider;
        /// <summary>
        /// Logger and configuration access are resolved from IoC lazily, on first use rather than
        /// at construction.
        /// </summary>
        private ILogger<ImportKnaDataAccess> logger => lazyLogger.Value;
        private ISystemConfigurationDataAccess configurationDataAccess => lazyConfigurationDataAccess.Value;

        private readonly Lazy<ILogger<ImportKnaDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger
            <ImportKnaDataAccess>>();
        private readonly Lazy<ISystemConfigurationDataAccess> lazyConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();

        /// <summary>
        /// Each provider is created as its MS SQL or Firebird variant according to Settings, so the
        /// same query names work against either database.
        /// </summary>
        public ImportKnaDataAccess()
        {
            _provider = DatabaseFactory.CreateQueryProvider
                <IQueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
            _deviceQueryProvider = DatabaseFactory.CreateQueryProvider
                <Device.Query.QueryProvider, Device.Query.MsSqlQueryProvider, Device.Query.FirebirdQueryProvider>(Settings);
            _userProvider = DatabaseFactory.CreateQueryProvider
                <Users.Query.QueryProvider, Users.Query.MsSqlQueryProvider, Users.Query.FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// The return values of the two helpers are not used because both write into result;
        /// SmtpImported is true only when the settings were stored without an exception.
        /// </summary>
        public ImportResult Import(ParseInfo model)
        {
            ImportResult result = new ImportResult();
            ImportDevices(model.Devices, result);
            ImportUser(model.Users, result);
            result.SmtpImported = ImportSnmpSettings(model.SmptpSettings);
            return result;
        }

        private ImportResult ImportDevices(List<DeviceImportInfo> devices, ImportResult importResult)
        {
            importResult = importResult == null ? new ImportResult() : importResult;
            int devicesImported = 0;
            int devicesSkipped = 0;
            int iterationsAmount = 0;
            // The set is replaced on each call, so it holds only the ids inserted by this run.
            importResult.ImportedDevicesIds = new HashSet<string>();

            // A device that throws counts toward DevicesTotal but toward neither imported nor
            // skipped: with 5 devices, 1 already present and 1 failing, the result is 3 imported,
            // 1 skipped, 5 total.
            foreach (var device in devices)
            {
                iterationsAmount++;
                try
                {
                    // The using block disposes the controller also when continue leaves it early.
                    using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                    {
                        var selectDeviceIdParams = Device.DbParamsHelper.CreateDeviceIdDbParams(dbController, device.DeviceId);

                        // Only an absent DeviceId goes on; an existing one is counted as skipped
                        // and is not updated.
                        if (dbController.Select(_deviceQueryProvider.SelectDeviceId, selectDeviceIdParams, DeviceConverter.IsExist))
                        {
                            logger.LogWarning($"Skip device {Utility.Common.Security.LogProtector.Hash(device.DeviceId)} it is already exist");
                            devicesSkipped++;
                            continue;
                        }

                        // Device info, counters and media inputs are written by separate
                        // statements on the same controller, in this order.
                        var connectionsSettingsParams = ImportKnaHelper.CreateUpdateConnSettParams(dbController, device);
                        dbController.ExecuteNonQuery(_provider.InsertDeviceInfo, connectionsSettingsParams);
                        var countersParams = Device.DbParamsHelper.CreateInsertCountersParams(dbController, device.DeviceId, device.Counters);
                        dbController.ExecuteNonQuery(_deviceQueryProvider.InsertCounters, countersParams);

                        foreach (var imputData in device.Inputs)
                        {
                            // A missing media name is stored as an empty string; the input object
                            // itself is changed.
                            if (imputData.MediaName == null)
                            {
                                imputData.MediaName = string.Empty;
                            }

                            var mediaInputParams = Device.DbParamsHelper.CreateDeviceMediaInputParams(dbController, device.DeviceId, imputData);
                            dbController.ExecuteNonQuery(_deviceQueryProvider.InserMediaInputTemplate, mediaInputParams);
                        }

                        importResult.ImportedDevicesIds.Add(device.DeviceId);
                        devicesImported++;
                    }
                }          
                catch (Exception e)
                {
                    // The device id reaches the log only through LogProtector.Hash.
                    logger.LogError("ImportDevices DeviceId: {0}, occurred error: {1}", Utility.Common.Security.LogProtector.Hash(device.DeviceId), e);
                }
            }

            importResult.DevicesImported = devicesImported;
            importResult.DevicesSkipped = devicesSkipped;
            importResult.DevicesTotal = iterationsAmount;

            return importResult;
        }

        /// <summary>
        /// Returns true when serialization and SetValue completed, false when either threw; the
        /// error is logged rather than rethrown.
        /// </summary>
        private bool ImportSnmpSettings(SmtpServerSettings smtpSettings)
        {
            bool result = false;
            try
            {
                configurationDataAccess.SetValue(_smtpServerSettingsKey, JsonConvert.SerializeObject(smtpSettings));
                result = true;
            }
            catch (Exception e)
            {
                logger.LogError("ImportSnmpSettings occurred error: {0}", e);
            }
           return result;
        }

        private ImportResult ImportUser(List<Utility.DomainModel.Users.User> users, ImportResult importResult)
        {
            importResult = importResult == null ? new ImportResult() : importResult;
            // Room left under a cap of 10 users: with 8 existing users the limit is 2, and with 10
            // or more it is zero or negative, so the loop stops before the first user.
            // GetUserCount sits outside the try, so an error there leaves Import.
            int usersLimit = 10 - GetUserCount();
            int usersImported = 0;
            int errors = 0;

            foreach (var user in users)
            {
                if (usersImported >= usersLimit)
                {
                    logger.LogWarning("ImportUser {0} users already exist", 10);
                    break;
                }

                // Admin users are never imported; like existing logins and users past the cap,
                // they end up in UsersSkipped.
                if (user.Role == UserRoles.Admin)
                {
                    logger.SecureLogWarning($"ImportUser skip admin user {user.Login:secure}");
                    continue;
                }

                try
                {
                    using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                    {
                        var selectLoginParams = Users.UserHelpers.CreateLoginDbParams(dbController, user.Login);

                        if (dbController.Select(_userProvider.IsObrovikUserExist, selectLoginParams, UserConverters.IsExistFrom))
                        {
                            logger.SecureLogWarning($"Skip importing user - already exists {user.Login:secure}");
                            continue;
                        }

                        var insertUserParams = Users.UserHelpers.CreateUserDbParams(dbController, user);
                        // The value ExecuteScalar returns is not used; only success is counted.
                        dbController.ExecuteScalar(_userProvider.CreateNew, insertUserParams);
                        usersImported++;
                    }
                   
                }
                catch (Exception e)
                {
                    logger.SecureLogError(e, $"ImportUser users: {user.Login:secure}, occurred error");
                    errors++;
                }
            }

            importResult.UsersImported = usersImported;
            importResult.UsersTotal = users.Count;
            // Skipped is derived, not counted: with 5 users and a limit of 2, the first an admin,
            // the next two imported and the loop breaking at the fourth, UsersSkipped is 5 - 2 - 0
            // = 3.
            importResult.UsersSkipped = (importResult.UsersTotal - usersImported) - errors;
            return importResult;
        }

        /// <summary>
        /// Opens its own controller to count the existing users through GetObrovikUserCount.
        /// </summary>
        private int GetUserCount()
        {
            int count = 0;
            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                count = dbController.Select(_userProvider.GetObrovikUserCount, UserConverters.GetTotalUserCount);
            }

            return count;
        }
    }
}
