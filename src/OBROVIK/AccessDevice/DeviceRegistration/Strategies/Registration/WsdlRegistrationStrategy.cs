/*
 * Registers a device with, or unregisters it from, a maintenance manager through the SOAP
 * MaintenanceService, using the server URL, access code and credentials from RegistrationOptions.
 * Each call checks the returned result: 0 is success, and any other value is mapped through
 * ErrorConverter into a DeviceRegistrationException.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.Ioc;
using System;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Registration
{
    internal class WsdlRegistrationStrategy : RegistrationStrategy
    {
        private readonly Lazy<ILogger<WsdlRegistrationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlRegistrationStrategy>>();

        private readonly MaintenanceService _maintenanceService;

        public WsdlRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, MaintenanceService maintenanceService)
            : base(options, device)
        {
            _maintenanceService = maintenanceService;
        }

        public override void Register()
        {
            _logger.Value.LogDebug($"Register(): Device:{Device.Id}");
            var response = _maintenanceService.register_to_maintenance_manager(BuildRegistrationRequest());
            _logger.Value.LogDebug($"Register(): Device:{Device.Id}, response.result={response?.result}");
            // A non-zero result code is mapped by ErrorConverter to the registration error that is
            // thrown.
            if (response?.result != 0) throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));

        }

        public override void Unregister()
        {
            _logger.Value.LogDebug($"Unregister(): Device:{Device.Id}");
            // The unregister request carries no fields.
            var response = _maintenanceService.unregister_from_maintenance_manager(new unregister_from_maintenance_managerRequest());
            _logger.Value.LogDebug($"Unregister(): Device:{Device.Id}, response.result={response?.result}");
            if (response?.result != 0) throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
        }

        /// <summary>
        /// Without Credentials, only the access code is sent. With Credentials, the access code, if
        /// present, is joined to the user name after a colon. For example, user "svc" with code
        /// "1234" gives "svc:1234", and with no code just "svc". The password always comes from
        /// Credentials.
        /// </summary>
        private register_to_maintenance_managerRequest BuildRegistrationRequest()
        {
            var request = new register_to_maintenance_managerRequest
            {
                url = Options.ServerUrl,
                device_description = string.Empty
            };
            if (Options.Credentials == null)
            {
                request.remote_maintenance_credential = new REMOTE_MAINTENANCE_CREDENTIAL_ENTRY
                {
                    access_code = Options.AccessCode
                };
                return request;
            }

            var haveAccessCode = Options.AccessCode != null;
            request.remote_maintenance_credential = new REMOTE_MAINTENANCE_CREDENTIAL_ENTRY
            {
                user_name = $"{Options.Credentials.UserName}{(haveAccessCode ? $":{Options.AccessCode}" : string.Empty)}",
                password = Options.Credentials.Password
            };
            return request;
        }
    }
}
