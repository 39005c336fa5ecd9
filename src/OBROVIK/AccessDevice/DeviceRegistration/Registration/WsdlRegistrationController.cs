/*
 * Registers or unregisters a device through its SOAP (WSDL) services. The constructor wakes the
 * device and logs in for a user token. It points the device-setting and maintenance services at
 * URLs built with the SSL flag, checks that registration is supported, enables maintenance mode
 * and reads the initial status. Register and Unregister set the proxy and run the WSDL
 * registration strategy once. They then poll the status until it reaches the goal; when polling
 * ends without Registered, Register restarts the device and checks once more. If the WSDL proxy
 * setup throws, proxy setup falls back to the HTTP strategy.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Registration
{
	using System;
	using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
	using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
	using OBROVIK.Utility.Ioc;
	using Exceptions;
	using Models;
	using Models.Options;
	using Abstract;
	using Strategies;
	using Strategies.Maintenance;
	using Strategies.Registration;
	using Strategies.Status;
	using Strategies.Proxy;
	using Microsoft.Extensions.Logging;
	using OBROVIK.Utility.Common.Common;

	internal class WsdlRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
	{
		/// <summary>
		/// The logger is resolved from the IoC container lazily, and every use goes through Value.
		/// </summary>
		private readonly Lazy<ILogger<WsdlRegistrationController>> _logger = IoC.Instance().GetLazy<ILogger<WsdlRegistrationController>>();

		#region Strategies

		private readonly WsdlCheckStatusStrategy _checkStatusStrategy;
		private readonly WsdlMaintenanceStrategy _maintenanceStrategy;
		private readonly DeviceStrategy _deviceStrategy;

		#endregion

		#region Services

		/// <summary>
		/// Both services share the one user token from the constructor's login. The maintenance
		/// service is also handed to the status, maintenance and registration strategies.
		/// </summary>
		private readonly DeviceSettingService _deviceSettingService;
		private readonly MaintenanceService _maintenanceService;

		#endregion

		public WsdlRegistrationController(RegistrationDevice device)
			: base(device)
		{
			try
			{
				_deviceStrategy = new DeviceStrategy(Device);
				_deviceStrategy.WakeUp();
				_logger.Value.LogInformation($"ctor(): Device:{Device.Id}, WakeUp() successful");

				_deviceSettingService = new DeviceSettingService();
				WsdlAuthenticationResult authenticationResult = Strategies.Authentication.WsdlAuthenticationStrategy.GetToken(Device);
				// The token and URL are set here, before the services are handed to the strategies
				// below.
				_deviceSettingService.UserToken = authenticationResult.Response.usertoken;
				// GetUrl receives the device, the service's preset Url and the SSL flag, and its
				// result replaces that Url.
				_deviceSettingService.Url = Strategies.WsdlDeviceStrategy.GetUrl(Device, _deviceSettingService.Url, authenticationResult.WasSslUsed);

				_maintenanceService = new MaintenanceService();
				_maintenanceService.UserToken = _deviceSettingService.UserToken;
				_maintenanceService.Url = Strategies.WsdlDeviceStrategy.GetUrl(Device, _maintenanceService.Url, authenticationResult.WasSslUsed);

				_maintenanceStrategy = new WsdlMaintenanceStrategy(Device, _maintenanceService, _deviceSettingService, authenticationResult.WasSslUsed);
				_checkStatusStrategy = new WsdlCheckStatusStrategy(Device, _maintenanceService);

				// An unsupported device fails before maintenance mode is touched.
				if (!_maintenanceStrategy.IsRegistrationSupported())
				{
					throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotSupported);
				}

				if (!_maintenanceStrategy.TryEnableMaintenanceMode())
				{
					throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Maintenance_Disabled);
				}

				Status = _checkStatusStrategy.GetStatus();
				_logger.Value.LogInformation($"ctor(): Initializied successfully, Device:{Device.Id}");
			}
			catch (DeviceRegistrationException ex)
			{
				_logger.Value.LogDebug($"ctor() failed: Device:{Device.Id}, {ex.Error}");
				throw;
			}
			catch (Exception ex)
			{
				_logger.Value.LogDebug($"ctor() failed: Device:{Device.Id}, {ex}");
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError, ex);
			}
		}

		public void Register(RegistrationOptions options)
		{
			_logger.Value.LogDebug($"Register(): Device:{Device.Id}");

			// Registered and Unknown statuses are refused before any change is made to the device.
			if (Status == RegistrationStatus.Registered)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_AlreadyRegistered);
			}

			if (Status == RegistrationStatus.Unknown)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
			}

			// SetProxy falls back to HTTP, so only a failure of both proxy paths stops
			// registration here.
			SetProxy(options.Proxy);            

			_logger.Value.LogInformation($"Register(): Trying to register device on {options}, Device:{Device.Id}");
			var strategy = new WsdlRegistrationStrategy(options, Device, _maintenanceService);
			// Exceptions from the registration call propagate at once; status polling runs only
			// after it returns.
			strategy.Register();

			// RetryInvoker gets 2 seconds and 150, compared with 5 seconds and 5 in the HTTP
			// controller, and accepts the first Registered result.
			Status = RetryInvoker.InvokeOperation(
				_checkStatusStrategy.GetStatus,
				TimeSpan.FromSeconds(2),
				150,
				status => status == RegistrationStatus.Registered);

			if (Status != RegistrationStatus.Registered)
			{
				_logger.Value.LogWarning($"Register(): Device possibly hangs in registering state. Restart is required., Device:{Device.Id}");
				// After the restart the status is read only once, with no further polling.
				_deviceStrategy.Restart();
				Status = _checkStatusStrategy.GetStatus();
			}

			if (Status != RegistrationStatus.Registered)
			{
				// Any status other than Registered that remains is reported as Wsdl_UnknownError.
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
			}

			_logger.Value.LogInformation($"Register(): Registration is succeeded., Device:{Device.Id}");
		}

		public void Unregister(RegistrationOptions options)
		{
			_logger.Value.LogDebug($"Unregister(): Device:{Device.Id}");
			// NotRegistered and Unknown statuses are refused before any change is made to the
			// device.
			if (Status == RegistrationStatus.NotRegistered)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotRegistered);
			}

			if (Status == RegistrationStatus.Unknown)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
			}

			SetProxy(options.Proxy);

			_logger.Value.LogInformation($"Unregister(): Trying to unregister device on {options}, Device:{Device.Id}");
			var strategy = new WsdlRegistrationStrategy(options, Device, _maintenanceService);
			strategy.Unregister();

			// Maintenance mode is enabled again after unregistering and before polling. If this
			// fails, the call ends with Wsdl_Maintenance_Disabled although the unregister request
			// was already sent.
			if (!_maintenanceStrategy.TryEnableMaintenanceMode())
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Maintenance_Disabled);
			}

			Status = RetryInvoker.InvokeOperation(
				_checkStatusStrategy.GetStatus,
				TimeSpan.FromSeconds(2),
				150,
				status => status == RegistrationStatus.NotRegistered);
			// Unlike Register, Unregister has no restart fallback: if the device still does not
			// report NotRegistered, the call ends in Wsdl_UnknownError.
			if (Status != RegistrationStatus.NotRegistered)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
			}

			_logger.Value.LogInformation($"Unregister(): Unregistration is succeeded., Device:{Device.Id}");
		}

		/// <summary>
		/// Tries the WSDL proxy strategy through the device-setting service. On any exception it
		/// applies the proxy with the HTTP strategy instead. Exceptions from that fallback
		/// propagate to the caller.
		/// </summary>
		private void SetProxy(RegistrationProxy proxy)
		{
			try
			{
				_logger.Value.LogInformation($"SetProxy(): Device:{Device.Id}, Trying to set proxy: {proxy}");

				var proxyStrategy = new WsdlProxyStrategy(Device, proxy, _deviceSettingService);
				proxyStrategy.SetProxy();
			}
			catch (Exception ex)
			{
				_logger.Value.LogError($"SetProxy(): Device:{Device.Id} Using HTTP instead of WSDL strategy due to exception: {ex}");

				// The controller keeps no SSL flag of its own, so HTTP authentication runs here to
				// get one for the HTTP proxy strategy.
				HttpAuthenticationResult authResult = Strategies.Authentication.HttpAuthentificationStrategy.Authenticate(Device);
				var httpProxyStrategy = new HttpProxyStrategy(Device, proxy, authResult.WasSslUsed);
				httpProxyStrategy.SetProxy();
			}

			// This is reached after either the WSDL path or the HTTP path succeeds.
			_logger.Value.LogInformation($"SetProxy(): Device:{Device.Id}: Proxy is set successfully.");
		}
	}
}
