/*
 * Discovers devices attached through a local device agent at an address. The agent is asked for
 * the serial numbers it serves; for each one, a UsbDeviceController reads properties by numeric id
 * into a DeviceModel marked as connected via the agent. Property reads go through
 * DevicePropertiesGetter, which checks the cancellation token before each read and turns any read
 * failure into null. No serials, or a timeout while fetching them, surfaces as
 * NoDeviceConnectionException, which the discovery worker treats as no device found.
 */
namespace OBROVIK.Worker.Discovery.Service.Engines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using Worker.Discovery.Service.Abstract;
    using OBROVIK.Utility.Common;
    using OBROVIK.Utility.Ioc;
    using Microsoft.Extensions.Logging;

    public class LdaDiscoveryEngine : IJalrovikDiscoveryEngine
    {
        private const int BrandNamePropertyId = 5041;
        private const int MacAddressPropertyId = 5016;
        private const int BaseModelNamePropertyId = 5004;
        private const int ModelNamePropertyId = 5003;
        private const int HostNamePropertyId = 5021;
        private const int SystemFirmwarePropertyId = 5014;
        private const int EngineFirmwarePropertyId = 5015;

        /// <summary>
        /// Resolved lazily from the IoC container and shared with the nested getter class through
        /// the static Log property.
        /// </summary>
        private static readonly Lazy<ILogger<LdaDiscoveryEngine>> lazyLog = IoC.Instance().GetLazy<ILogger<LdaDiscoveryEngine>>();

        private static ILogger<LdaDiscoveryEngine> Log => lazyLog.Value;

        /// <summary>
        /// Tries to determine device's parameters using the local device agent
        /// </summary>
        /// <param name="ipAddress"> device ip </param>
        /// <param name="connectionParams"> connection parameters </param>
        /// <param name="deletedDeviceIds"> deleted device ids </param>
        /// <param name="cancellationToken"> cancelation token </param>
        /// <returns> discovered devices or an exception </returns>
        public List<DeviceModel> GetInitialDeviceData(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds, CancellationToken cancellationToken)
        {
            var serialNumbers = GetSerialNumbers(ipAddress);

            List<DeviceModel> ldaDeviceModels = new List<DeviceModel>();

            foreach (var serialNumber in serialNumbers)
            {
                var controller = new UsbDeviceController(null, ipAddress.ToString(), serialNumber);
                var propertiesGetter = new DevicePropertiesGetter(controller, cancellationToken);

                // ConnParams starts as a default DeviceConnectionParams; this engine does not use
                // the connectionParams argument.
                var deviceModel = new DeviceModel { ConnParams = new DeviceConnectionParams(), Firmware = new DeviceFirmware() };

                // PollDeviceAfterDiscovering copies this flag into IsLocalDeviceAgent.
                deviceModel.IsConnectedViaLocalDeviceAgent = true;

                deviceModel.SerialNumber = serialNumber;

                deviceModel.BrandName = propertiesGetter.GetString(BrandNamePropertyId);
                // if brandname is empty check breaks
                if (string.IsNullOrWhiteSpace(deviceModel.BrandName))
                {
                    Log.LogDebug($"Device skipped {ipAddress} - brandName is empty");
                    // A device without a brand is skipped; the remaining devices at this address are still read.
                    continue;
                }
                // Read here so GenerateDeviceId has a MAC; when a serial is present, the serial
                // decides the id.
                deviceModel.MACAddress = propertiesGetter.GetString(MacAddressPropertyId);
                deviceModel.DeviceId = DiscoveryHelper.GenerateDeviceId(deviceModel.BrandName.IsJalrovik(), serialNumber, deviceModel.MACAddress);
                  
                // Throwing aborts the whole call, so devices already built for this address are
                // dropped too. The worker logs it as an error and tries its next engine.
                if (deletedDeviceIds.Any(d => d == deviceModel.DeviceId))
                {
                    var msg = $"IP address {ipAddress} was skipped during discovering for a device with id = {deviceModel.DeviceId} has been deleted";
                    Log.LogDebug($"{nameof(GetInitialDeviceData)}(): " + msg);
                    throw new Exception(msg);
                }

                deviceModel.BaseModelName = propertiesGetter.GetString(BaseModelNamePropertyId);
                deviceModel.ModelName = propertiesGetter.GetString(ModelNamePropertyId);
                deviceModel.IpAddress = controller.IpAddress;
                deviceModel.SortableIpAddress = IpHelper.GetConvertedIpAddress(ipAddress);
                deviceModel.Status = controller.GetDeviceStatus();

                deviceModel.HostName = propertiesGetter.GetString(HostNamePropertyId);
                // MAC and brand are read again and replace the earlier values; the id computed
                // above is not recomputed.
                deviceModel.MACAddress = propertiesGetter.GetString(MacAddressPropertyId);
                deviceModel.BrandName = propertiesGetter.GetString(BrandNamePropertyId);
                deviceModel.Firmware.SystemFirmware = propertiesGetter.GetString(SystemFirmwarePropertyId);
                deviceModel.Firmware.EngineFirmware = propertiesGetter.GetString(EngineFirmwarePropertyId);

                ldaDeviceModels.Add(deviceModel);
            }

            return ldaDeviceModels;
        }

        public bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams)
        {
            // Always true: this engine does not check SNMP reachability.
            return true;
        }

        private class DevicePropertiesGetter
        {
            private readonly UsbDeviceController _controller;
            private readonly CancellationToken _token;

            public DevicePropertiesGetter(UsbDeviceController controller, CancellationToken token)
            {
                _controller = controller;
                _token = token;
            }

            public string GetString(int propertyId)
            {
                // Checked outside the try, so cancellation propagates instead of being turned into
                // a null value.
                _token.ThrowIfCancellationRequested();

                // A null result, or one that is not a RequestResult, also yields null.
                try { return (_controller.GetProperty(propertyId) as RequestResult)?.StringValue; }
                catch (Exception ex)
                {
                    Log.LogError($"GetStringProperty({propertyId}, {_controller.IpAddress}) error " + ex);
                    return null; 
                }
            }

            public int? GetInt(int propertyId)
            {
                var resultString = GetString(propertyId);

                return int.TryParse(resultString, out var resultParsed) ? resultParsed : default(int?);
            }
        }

        private string[] GetSerialNumbers(IPAddress ipAddress)
        {
            string[] serialNumbers = new string[0];
			try
			{
				// Reading .Result blocks on the task, so failures arrive wrapped in
				// AggregateException; this is why IsOperationTimeOut searches inner exceptions.
				serialNumbers = UsbDeviceController.GetDevicesSerialNumbers(ipAddress.ToString()).Result;
			}
			catch (Exception ex)
			{
				if (IsOperationTimeOut(ex))
				{
					// Turning a timeout into NoDeviceConnectionException makes the worker log it
					// at debug level as a missing device rather than as an error.
					throw new Exceptions.NoDeviceConnectionException("Timeout. No LDA devices found at " + ipAddress + ex);
				}
				else
				{
					throw ex;
				}
			}

            if (serialNumbers.Length == 0)
            {
                throw new Exceptions.NoDeviceConnectionException("No LDA devices found at " + ipAddress);
            }
            Log.LogDebug($"LDA ip={ipAddress} devices found: {String.Join(",", serialNumbers)}");

            return serialNumbers;
        }

		/// <summary>
		/// Looks for a Win32Exception with native code 12002 on ex and on at most five nested inner
		/// exceptions below it; deeper chains return false.
		/// </summary>
		private bool IsOperationTimeOut(Exception ex, int depth = 0)
		{
			if (ex == null)
			{
				return false;
			}
			var windowsEx = ex as System.ComponentModel.Win32Exception;
			if (windowsEx != null && windowsEx.NativeErrorCode == 12002)
			{
				return true;
			}
			var inner = ex.InnerException;
			if (inner == null || depth >= 5)
			{
				return false;
			}

			depth++;
			return IsOperationTimeOut(inner, depth);
		}
    }
}
