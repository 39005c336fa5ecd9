/*
 * Registers or unregisters a device through its HTTP interface. The constructor wakes the device,
 * decides from the login controller whether it uses the RX command center, and authenticates to
 * learn the SSL flag. It then enables maintenance mode and reads the status that Register and
 * Unregister check first. Each operation sets the proxy and tries the detected command center,
 * then the other one. If both fail, it re-reads the status; if that is still not the goal, it
 * restarts the device and polls before rethrowing.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Registration
{
	using System;
	using Exceptions;
	using Models;
	using Models.Options;
	using OBROVIK.Utility.Ioc;
	using Abstract;
	using Strategies;
	using Strategies.Registration;
	using Strategies.Status;
	using Strategies.Proxy;
	using Microsoft.Extensions.Logging;
	using OBROVIK.Utility.Common.Common;
	using OBROVIK.AccessDevice.DeviceController.LoginController;
	using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

	internal class HttpRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
	{
		private readonly DeviceStrategy _deviceStrategy;
		private readonly HttpCheckStatusStrategy _checkStatusStrategy;
		/// <summary>
		/// SSL flag from the constructor's authentication, passed to every proxy, maintenance and
		/// registration strategy this class creates.
		/// </summary>
		private readonly bool _ssl;

		private ILogger<HttpRegistrationController> _logger => _lazyLogger.Value;

		/// <summary>
		/// The logger is resolved from the IoC container on first use of _logger, not when the
		/// controller is constructed.
		/// </summary>
		private readonly Lazy<ILogger<HttpRegistrationController>> _lazyLogger = IoC.Instance().GetLazy<ILogger<HttpRegistrationController>>();

		public HttpRegistrationController(RegistrationDevice device)
			: base(device)
		{
			try
			{
				_deviceStrategy = new DeviceStrategy(Device);
				_deviceStrategy.WakeUp();

				ILoginController loginController = LoginController.GetLoginController(new AdaptorParams(device.AdaptorParams), device.AdaptorParams.BaseModelName, device.Id);
				// IsCcrx must be set before TryEnableMaintenanceMode and the registration
				// strategies, which choose the command center from it.
				device.IsCcrx = loginController.IsCCPasswordNotSupported();
				_ssl = Strategies.Authentication.HttpAuthentificationStrategy.Authenticate(Device).WasSslUsed;
				// Without maintenance mode the controller is never built; this failure has its own
				// error code.
				if (!TryEnableMaintenanceMode())
				{
					throw new DeviceRegistrationException(DeviceRegistrationError.Http_Maintenance_Disabled);
				}

				_checkStatusStrategy = new HttpCheckStatusStrategy(Device);
				Status = _checkStatusStrategy.GetStatus();

				_logger.LogInformation("ctor(): Initializied successfully.");
			}
			catch (DeviceRegistrationException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError, ex);
			}
		}

		public void Register(RegistrationOptions options)
		{
			// Status comes from the constructor or from an earlier operation; Registered and
			// Unknown are refused with separate error codes.
			if (Status == RegistrationStatus.Registered)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_AlreadyRegistered);
			}

			if (Status == RegistrationStatus.Unknown)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
			}

			// Exceptions from setting the proxy are not caught here and end the call before any
			// registration attempt.
			SetProxy(options.Proxy);
			DeviceRegistrationException firstException;
			try
			{
				_logger.LogInformation($"ExecuteRegistration(): Trying to register device on {options}");
				ExecuteOperationUsingCcOrCcrx(options, strategy => strategy.Register());
				return;
			}
			catch (DeviceRegistrationException ex)
			{
				// ExecuteOperationUsingCcOrCcrx throws only after both command centers failed, so
				// this exception comes from the fallback attempt.
				firstException = ex;
			}

			// A failed call may still have taken effect on the device, so the status is read again
			// before any restart.
			Status = _checkStatusStrategy.GetStatus();
			if (Status == RegistrationStatus.Registered)
			{
				_logger.LogInformation("Register(): Registration is succeeded.");
				return;
			}

			// The device is restarted, then RetryInvoker is given the status read, 5 seconds and
			// 5, and accepts the first Registered result.
			_deviceStrategy.Restart();
			Status = RetryInvoker.InvokeOperation(
				_checkStatusStrategy.GetStatus,
				TimeSpan.FromSeconds(5),
				5,
				status => status == RegistrationStatus.Registered);
			if (Status != RegistrationStatus.Registered)
			{
				// The saved exception is rethrown only when the device still does not report
				// Registered after the restart.
				throw firstException;
			}

			_logger.LogInformation("Register(): Registration is succeeded.");
		}

		/// <summary>
		/// Mirrors Register, with NotRegistered as the goal state and Http_NotRegistered refusing a
		/// device that is not registered.
		/// </summary>
		public void Unregister(RegistrationOptions options)
		{
			if (Status == RegistrationStatus.NotRegistered)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_NotRegistered);
			}

			if (Status == RegistrationStatus.Unknown)
			{
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
			}

			SetProxy(options.Proxy);
			DeviceRegistrationException firstException;
			try
			{
				_logger.LogInformation($"ExecuteRegistration(): Trying to unregister device on {options}");
				ExecuteOperationUsingCcOrCcrx(options, strategy => strategy.Unregister());
				return;
			}
			catch (DeviceRegistrationException ex)
			{
				firstException = ex;
			}

			// An unregister call that threw may still have worked, so the status is checked before
			// the restart path.
			Status = _checkStatusStrategy.GetStatus();
			if (Status == RegistrationStatus.NotRegistered)
			{
				_logger.LogInformation("Register(): Unregistration is succeeded.");
				return;
			}

			_deviceStrategy.Restart();
			// Same restart-and-poll recovery as Register, this time waiting for NotRegistered.
			Status = RetryInvoker.InvokeOperation(
				_checkStatusStrategy.GetStatus,
				TimeSpan.FromSeconds(5),
				5,
				status => status == RegistrationStatus.NotRegistered);
			if (Status != RegistrationStatus.NotRegistered)
			{
				throw firstException;
			}

			_logger.LogInformation("Unregister(): Unregistration is succeeded.");
		}

		/// <summary>
		/// Builds a strategy for the detected command center and runs the operation. On a
		/// DeviceRegistrationException it retries once with the opposite center and passes false
		/// for the new-RX flag. Other exception types, and any exception from the retry, reach the
		/// caller.
		/// </summary>
		private void ExecuteOperationUsingCcOrCcrx(RegistrationOptions options, Action<IRegistrationStrategy> operation)
		{
			try
			{
				RegistrationStrategy strategy = HttpRegistrationStrategy.Create(options, Device, _ssl, Device.IsCcrx, _checkStatusStrategy.IsCcrxNew);
				operation(strategy);
			}
			catch (DeviceRegistrationException ex)
			{
				// With IsCcrx true the log names "command center RX"; otherwise it names "command
				// center".
				string commandCenterName = $"command center{(Device.IsCcrx ? " RX" : string.Empty)}";
				_logger.LogWarning($"ExecuteOperationUsingCcOrCcrx(): Using another command center. Operation using {commandCenterName} is failed due to exception {ex}");

				RegistrationStrategy strategy = HttpRegistrationStrategy.Create(options, Device, _ssl, !Device.IsCcrx, false);
				operation(strategy);
			}
		}

		/// <summary>
		/// Tries maintenance mode through the detected command center first, then through the other
		/// one. It returns false only when both refuse, and exceptions are not caught.
		/// </summary>
		private bool TryEnableMaintenanceMode()
		{
			IMaintenanceStrategy maintenanceStrategy = Strategies.Maintenance.HttpMaintenanceStrategy.Create(Device, Device.IsCcrx, _ssl);
			if (maintenanceStrategy.TryEnableMaintenanceMode())
			{
				return true;
			}

			maintenanceStrategy = Strategies.Maintenance.HttpMaintenanceStrategy.Create(Device, !Device.IsCcrx, _ssl);
			return maintenanceStrategy.TryEnableMaintenanceMode();
		}

		/// <summary>
		/// Runs before every register and unregister. Any exception from the HTTP proxy strategy
		/// propagates to the caller.
		/// </summary>
		private void SetProxy(RegistrationProxy proxy)
		{
			_logger.LogInformation($"SetProxy(): Trying to set proxy: {proxy}");

			var proxyStrategy = new HttpProxyStrategy(Device, proxy, _ssl);
			proxyStrategy.SetProxy();

			_logger.LogInformation("SetProxy(): Proxy is set successfully.");
		}
	}
}
