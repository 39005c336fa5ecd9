/*
 * Manages maintenance mode through the device's SOAP services, which the caller supplies and this
 * object keeps. IsRegistrationSupported probes the maintenance service for its service information
 * and reports whether that call succeeds. TryEnableMaintenanceMode writes the remote-maintenance
 * setting as on with connect mode All, then reads the setting back through RetryInvoker. A
 * non-success write result surfaces as a DeviceRegistrationException, while other failures become
 * false.
 */
using System;
using BRAVALIA;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
	internal class WsdlMaintenanceStrategy : MaintenanceStrategy
	{
		public WsdlMaintenanceStrategy(RegistrationDevice device, MaintenanceService maintenanceService,
			DeviceSettingService deviceSettingService, bool ssl)
			: base(device, ssl)
		{
			this._maintenanceService = maintenanceService;
			this._deviceSettingService = deviceSettingService;
		}

		public override bool IsRegistrationSupported()
		{
			try
			{
				// Only whether the call throws matters; the response itself is discarded.
				this.GetServiceInformation();
				this._logger.Value.LogDebug($"IsRegistrationSupported(): true, Device:{(object)Device.Id}");
				return true;
			}
			catch (Exception ex)
			{
				this._logger.Value.LogDebug($"IsRegistrationSupported() exception: Device:{(object)Device.Id}, {ex.Message}");
				return false;
			}
		}

		public override bool TryEnableMaintenanceMode()
		{
			try
			{
				this.EnableMaintenanceMode();
				// The read-back is handed to RetryInvoker with a two-second interval, 15 retries
				// and a condition that accepts every result; its return value is this method's
				// result.
				return RetryInvoker.InvokeOperation<bool>
				(() => this.IsMaintenanceModeEnabled(), System.TimeSpan.FromSeconds(2.0), retryCount: 15,
				condition: (result => true));
			}
			catch (DeviceRegistrationException)
			{
				// Registration errors, such as a non-success write result, are rethrown so the
				// caller keeps the specific error code instead of a plain false.
				throw;
			}
			catch (Exception ex)
			{
				this._logger.Value.LogError($"TryEnableMaintenanceMode() exception: Device:{(object)Device.Id}, {ex.Message}");
				return false;
			}
		}

		private bool IsMaintenanceModeEnabled()
		{
			get_system_settingResponse systemSettingResponse = this._deviceSettingService.get_system_setting(new get_system_settingRequest()
			{
				type = RemoteMaintenanceSettingType
			});
			// Missing information is checked before the result code, so a failed response with no
			// payload returns false instead of throwing on the nested property.
			if (systemSettingResponse.information == null || systemSettingResponse.information.remote_maintenance_setting == null)
			{
				this._logger.Value.LogDebug($"IsMaintenanceModeEnabled(): Device:{(object)Device.Id}, response.information == null");
				return false;
			}
			if (systemSettingResponse.result != RESULT_CODE_TYPE.SUCCESS)
			{
				this._logger.Value.LogDebug($"IsMaintenanceModeEnabled(): Device:{(object)Device.Id}, response.result != SUCCESS");
				return false;
			}
			ON_OFF_TYPE mmodeStatus = systemSettingResponse.information.remote_maintenance_setting.remote_maintenance_mode;
			this._logger.Value.LogDebug($"IsMaintenanceModeEnabled(): Device:{(object)Device.Id}, mmodeStatus={mmodeStatus}");
			return mmodeStatus == ON_OFF_TYPE.ON;
		}

		private void EnableMaintenanceMode()
		{
			this._logger.Value.LogDebug($"EnableMaintenanceMode(): Device:{(object)Device.Id}");
			// The Specified flags are set so the serializer sends the mode and connect-mode
			// fields; connect mode All is written together with ON.
			set_system_settingResponse systemSettingResponse = this._deviceSettingService.set_system_setting(new set_system_settingRequest()
			{
				type = RemoteMaintenanceSettingType,
				information = new system_setting_entry()
				{
					remote_maintenance_setting = new remote_maintenance_setting_entry()
					{
						remote_maintenance_mode = ON_OFF_TYPE.ON,
						remote_maintenance_modeSpecified = true,
						connect_mode = REMOTE_MAINTENANCE_CONNECT_TYPE.All,
						connect_modeSpecified = true
					}
				}
			});
			this._logger.Value.LogDebug($"EnableMaintenanceMode(): Device:{(object)Device.Id}, result={systemSettingResponse.result}");

			if (systemSettingResponse.result != RESULT_CODE_TYPE.SUCCESS)
			{
				throw new DeviceRegistrationException(ErrorConverter.Convert(systemSettingResponse.result));
			}
		}

		private get_service_informationResponse GetServiceInformation()
		{
			int timeout = this._maintenanceService.Timeout;
			// The shared service's timeout is raised to 10000 for this probe and put back
			// afterwards, so later calls keep their own setting.
			this._maintenanceService.Timeout = 10000;
			get_service_informationResponse informationResponse = this._maintenanceService.get_service_information(new get_service_informationRequest());
			this._maintenanceService.Timeout = timeout;
			return informationResponse;
		}

		/// <summary>
		/// The read and the write both use this setting type, so they address the same
		/// remote-maintenance entry.
		/// </summary>
		private const SYSTEM_SETTING_ENTRY_TYPE RemoteMaintenanceSettingType = (SYSTEM_SETTING_ENTRY_TYPE)39;
		private readonly MaintenanceService _maintenanceService;
		private readonly DeviceSettingService _deviceSettingService;
		private readonly System.Lazy<ILogger<WsdlMaintenanceStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlMaintenanceStrategy>>();
	}
}
