/*
 * Maps the maintenance service's get_service_information answer onto RegistrationStatus. Only
 * REGISTRATION_COMPLETED and NON_REGISTRATION give a definite status, and every failure path
 * returns Unknown instead of throwing.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Status
{
	/// <summary>
	/// Reads the registration status from the maintenance SOAP service. A failed call, a result
	/// other than SUCCESS or a registering/unregistering state gives Unknown.
	/// </summary>
	internal class WsdlCheckStatusStrategy : CheckStatusStrategy
	{
		private readonly Lazy<ILogger<WsdlCheckStatusStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlCheckStatusStrategy>>();

		private readonly MaintenanceService _maintenanceService;

		public WsdlCheckStatusStrategy(RegistrationDevice device, MaintenanceService maintenanceService)
			: base(device)
		{
			_maintenanceService = maintenanceService;
		}

		public override RegistrationStatus GetStatus()
		{
			get_service_informationResponse response;
			// Any exception from the SOAP call is logged at debug level and becomes Unknown, so
			// callers never see it.
			try
			{
				response = _maintenanceService.get_service_information(new get_service_informationRequest());
			}
			catch (Exception ex)
			{
				_logger.Value.LogDebug($"GetStatus() exception: Device:{Device.Id}, {ex.Message}");
				return RegistrationStatus.Unknown;
			}

			_logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}, result={response?.result}, status={response?.device_registration_status}");
			// A null response is checked before its fields are read; the log line above uses ?.
			// for the same reason.
			if (response == null || response.result != RESULT_CODE_TYPE.SUCCESS)
			{
				return RegistrationStatus.Unknown;
			}

			// Any other registration state value, including registering or unregistering, falls to
			// Unknown.
			switch (response.device_registration_status)
			{
				case DEVICE_REGISTRATION_STATUS_TYPE.REGISTRATION_COMPLETED:
					return RegistrationStatus.Registered;
				case DEVICE_REGISTRATION_STATUS_TYPE.NON_REGISTRATION:
					return RegistrationStatus.NotRegistered;
				default:
					return RegistrationStatus.Unknown;
			}
		}
	}
}
