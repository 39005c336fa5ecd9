/*
 * Deals with one registration device. IsConnected probes it with a single SNMP get, and GetUrl
 * builds the http or https root of its web interface. The instance methods wake the device or
 * restart it through the controllers its adaptor settings select. GetUrl is also the base that the
 * HTTP and SOAP strategies build their addresses on.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies
{
	/// <summary>
	/// Reaches the device itself: its web interface address, whether it answers, waking it up and
	/// restarting it.
	/// </summary>
	internal class DeviceStrategy
	{
		private const string PrinterNameOid = "1.3.6.1.2.1.43.5.1.1.3.1";

		private static readonly Lazy<ILogger<DeviceStrategy>> _logger = IoC.Instance().GetLazy<ILogger<DeviceStrategy>>();

		private readonly RegistrationDevice _device;

		public DeviceStrategy(RegistrationDevice device)
		{
			_device = device;
		}

		public static bool IsConnected(RegistrationDevice device)
		{
			try
			{
				var target = new SnmpTarget(new AdaptorParams(device.AdaptorParams).AdaptorSnmpParams.ToHashtable());
				// Only whether the device answers matters. Any reply whose status is not
				// ConnectionProblem counts as connected, and an exception while building the
				// target or sending gives false.
				SnmpData message = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, PrinterNameOid);
				return message != null && message.OpStatus != OperationStatus.ConnectionProblem;
			}
			catch (Exception ex)
			{
				_logger.Value.LogDebug($"IsConnected(): Device:{device.Id}, {ex.Message}");
				return false;
			}
		}

		public static string GetUrl(RegistrationDevice device, bool useSsl)
		{
			string host = device.AdaptorParams.IpAddress;
			IPAddress ip;
			if (IPAddress.TryParse(host, out ip) && ip.AddressFamily == AddressFamily.InterNetworkV6)
			{
				host = $"[{host.Replace("%" + ip.ScopeId, string.Empty)}]";
			}
			return $"{(useSsl ? "https" : "http")}://{host}";
		}

		public void WakeUp()
		{
			OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(_device.AdaptorParams).WakeUp();
		}

		public void Restart()
		{
			_logger.Value.LogInformation($"Restart(): Device:{_device.Id}");
			var controller = OBROVIK.AccessDevice.RestartDeviceController.RestartDeviceController.GetRestartDeviceController(
				_device.AdaptorParams.GetModelName(), new AdaptorParams(_device.AdaptorParams));
			// A model with no restart controller is only logged, and the caller gets no exception.
			if (controller == null)
			{
				_logger.Value.LogWarning($"Restart(): Device:{_device.Id}, no restart controller for the model.");
				return;
			}
			controller.RestartDevice();
		}
	}
}
