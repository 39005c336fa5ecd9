/*
 * Runs register and unregister jobs for one device. Each job parses its JSON parameters into
 * RegisterDevicesInfo and builds registration options with decrypted credentials and a proxy, plus
 * a device descriptor. It hands both to the injected registration service and then records the
 * device's managed flag in the data store. Exceptions never escape: a DeviceRegistrationException
 * is mapped through DeviceRegistrationExceptionConverter and any other exception becomes
 * UnknownError.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Device.Filters.ExtenstionService;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.RegisterDevice.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.DeviceRegistration.Services.Abstract;
using System;

namespace OBROVIK.Worker.DeviceRegistration.Services
{
    internal class DeviceRegistrationWorkerService : WorkerServiceExtension, IDeviceRegistrationWorkerService
    {
        /// <summary>
        /// Static, so one instance serves every service instance. It decrypts both the user
        /// password in GetOptions and the manual proxy password in GetProxy, so those values arrive
        /// in the job parameters encrypted.
        /// </summary>
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        private readonly ILogger<DeviceRegistrationWorkerService> logger;
        private readonly IDeviceDataAccess deviceDataAccess;
        private readonly IRegistrationService registrationService;

        public DeviceRegistrationWorkerService(
            IDeviceDataAccess deviceDataAccess,
            IRegistrationService registrationService,
            ILogger<DeviceRegistrationWorkerService> logger)
        {
            this.deviceDataAccess = deviceDataAccess;
            this.registrationService = registrationService;
            this.logger = logger;
        }

        /// <summary>
        /// Returns NoError only when parsing, option building, registration and the status update
        /// all complete. The steps run in order, and the first exception skips the rest.
        /// </summary>
        public OperationStatusInfo RegisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters)
        {
            try
            {
                logger.LogDebug($"RegisterDevice() started: {deviceId}");

                var info = parameters.CreateFromJsonString<RegisterDevicesInfo>();
                var options = GetOptions(info);
                var device = GetDevice(deviceId, deviceAdaptorParams, info);
                registrationService.Register(device, options);
                // Runs only after Register returns, so a registration that throws leaves the
                // stored flag untouched. If this update itself throws, the device stays registered
                // but the method still returns an error status.
                deviceDataAccess.UpdateDeviceManagementStatus(deviceId, true);

                return OperationStatusInfo.NoError;
            }
            catch (DeviceRegistrationException ex)
            {
                logger.LogError($"Exception in device registration worker service caught during registering device: {deviceId}. Exception: {ex}");
                // The returned status is chosen by the error code carried in the exception, not by
                // the exception's type.
                return DeviceRegistrationExceptionConverter.Convert(ex.Error);
            }
            catch (Exception ex)
            {
                // Catches everything else, for example a failure while parsing the parameters or
                // decrypting a password; all of these report UnknownError.
                logger.LogError($"Exception caught during registering device: {deviceId}. Exception: {ex}");
                return OperationStatusInfo.UnknownError;
            }
        }

        /// <summary>
        /// Follows the same sequence as RegisterDevice but clears the managed flag. The
        /// registration service also attempts a remote unregister, and a failure there never
        /// reaches this method.
        /// </summary>
        public OperationStatusInfo UnregisterDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, string parameters)
        {
            try
            {
                logger.LogDebug($"UnregisterDevice() started: {deviceId}");

                var info = parameters.CreateFromJsonString<RegisterDevicesInfo>();
                var options = GetOptions(info);
                var device = GetDevice(deviceId, deviceAdaptorParams, info);
                registrationService.Unregister(device, options);
                deviceDataAccess.UpdateDeviceManagementStatus(deviceId, false);

                return OperationStatusInfo.NoError;
            }
            catch (DeviceRegistrationException ex)
            {
                logger.LogError($"Exception in device registration worker service caught during unregistering device: {deviceId}. Exception: {ex}");
                return DeviceRegistrationExceptionConverter.Convert(ex.Error);
            }
            catch (Exception ex)
            {
                logger.LogError($"Exception caught during unregistering device: {deviceId}. Exception: {ex}");
                return OperationStatusInfo.UnknownError;
            }
        }

        /// <summary>
        /// Credentials are sent only when both username and password are non-empty. For example,
        /// Username "admin" with an empty Password yields null Credentials. The access code and
        /// server URL are copied without checks.
        /// </summary>
        private RegistrationOptions GetOptions(RegisterDevicesInfo info) =>
            new RegistrationOptions
            {
                AccessCode = info.AccessCode,
                ServerUrl = info.ServerUrl,
                Credentials = string.IsNullOrEmpty(info.Username) || string.IsNullOrEmpty(info.Password) ? null :
                    new RegistrationCredentials
                    {
                        UserName = info.Username,
                        Password = encryptor.Decrypt(info.Password)
                    },
                Proxy = GetProxy(info)
            };

        /// <summary>
        /// The device's WSDL account is fixed and its password is the setting in conf/security.json;
        /// neither comes from the job parameters, and info is not read here.
        /// </summary>
        private RegistrationDevice GetDevice(string deviceId, DeviceAdaptorParams deviceAdaptorParams, RegisterDevicesInfo info) =>
            new RegistrationDevice
            {
                Id = deviceId,
                AdaptorParams = deviceAdaptorParams,
                WsdlCredentials = new RegistrationCredentials()
                {
                    UserName = "RSAdmin",
                    Password = PasswordProvider.GetPassword(PasswordProvider.DeviceRegistrationPassword)
                }
            };


        /// <summary>
        /// A VrmAgent proxy always points at localhost port 9191 with no credentials. A Manual
        /// proxy copies host, port and username from info.Proxy and decrypts its password. Any
        /// other type returns null, meaning no proxy. Manual needs info.Proxy to be set; otherwise
        /// the dereference throws and the job reports UnknownError.
        /// </summary>
        private RegistrationProxy GetProxy(RegisterDevicesInfo info)
        {
            switch (info.ProxyType)
            {
                case ProxyType.VrmAgent:
                    {
                        return new RegistrationProxy
                        {
                            Host = "localhost",
                            Port = 9191
                        };
                    }
                case ProxyType.Manual:
                    {
                        return new RegistrationProxy
                        {
                            Host = info.Proxy.Host,
                            Port = info.Proxy.Port,
                            UserName = info.Proxy.Username,
                            Password = encryptor.Decrypt(info.Proxy.Password)
                        };
                    }
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
