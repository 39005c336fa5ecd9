/*
 * Runs discovery for one IP address by trying each engine in turn, SNMP first and then the local
 * device agent, until one returns without throwing. Each device that engine returns is looked up
 * in storage by its generated id. IsExistingDeviceShouldBeOverwritten decides, from the addresses
 * the job names, whether the new record replaces the stored one, and each written device is then
 * polled once for toner data. If every engine fails, the address's status is set to NotConnected
 * through UpdateStatusByIpAddress and a Failed result is returned. SQL errors and cancellation of
 * the job's token stop the loop and reach the caller; other engine failures are logged and
 * skipped.
 */
namespace OBROVIK.Worker.Discovery.Service
{
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors;
    using OBROVIK.Utility.Common;
    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Discovery;
    using OBROVIK.Utility.DomainModel.Exceptions;
    using OBROVIK.Utility.DomainModel.Discovery.Enums;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Worker.Discovery.Service.Abstract;
    using OBROVIK.Worker.Discovery.Service.Engines.Jalrovik;
    using Service.Engines;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    using OBROVIK.Utility.DomainModel.Device.Enums;
    using Microsoft.Extensions.Logging;
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.AccessDevice.DeviceController.Core;

    /// <inheritdoc cref="IDiscoveryWorkerService"/>
    public class DiscoveryWorkerService : IDiscoveryWorkerService
    {
        private static readonly ILogger logger = OBROVIK.Utility.Common.Log.Logger.Create<DiscoveryWorkerService>();

        /// <summary>
        /// Order matters: DiscoverByAddress stops at the first engine that completes, so later
        /// engines run only when earlier ones throw.
        /// </summary>
        private readonly IReadOnlyCollection<IJalrovikDiscoveryEngine> _discoveryEngines;

        private IDeviceDataAccess deviceDataAccess { get { return lazyDeviceDataAccess.Value; } }
        /// <summary>
        /// Resolved from the IoC container on first use. The constructor reads deviceDataAccess, so
        /// resolution happens when the service is built.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        /// <summary>
        /// Default public constructor. Initializes all available engines.
        /// </summary>
        public DiscoveryWorkerService()
        {
            // SNMP is tried before the local device agent. The SNMP engine receives the
            // data-access instance; the agent engine takes none.
            _discoveryEngines = new IJalrovikDiscoveryEngine[]
            {
                new SnmpDiscoveryEngine(deviceDataAccess),
				new LdaDiscoveryEngine()
            };
        }

        /// <summary>
        /// Discovers by specified IP address
        /// </summary>
        /// <param name="ipAddress">device ip address</param>
        /// <param name="discoveryDetails">discovery detailed info</param>
        /// <param name="cancellationToken">cancellation token</param>
        public DiscoveryJobResult DiscoverByAddress(IPAddress ipAddress, DiscoveryDetails discoveryDetails, CancellationToken cancellationToken)
        {
            if (ipAddress == null)
            {
                logger.LogDebug("DiscoverByAddress(): Unable to start discovering for empty IP address");
                throw new ArgumentNullException(nameof(ipAddress));
            }

            if (discoveryDetails == null)
                throw new ArgumentNullException(nameof(discoveryDetails));

            if (discoveryDetails.DeviceConnectionParams == null)
            {
                logger.LogDebug($"DiscoverByAddress(): IP: [{ipAddress}]. Unable to start discovering without specified connection parameters");
                throw new ArgumentNullException(nameof(discoveryDetails.DeviceConnectionParams));
            }

            // Fetched once per call and handed to every engine, which can then refuse to
            // rediscover a deleted device. The agent engine refuses by throwing a plain Exception,
            // which the general catch below logs as an error before trying the next engine.
            var deletedDeviceIds = deviceDataAccess.GetDeletedDeviceIds();
            var start = DateTime.Now;

            logger.LogDebug($"DiscoverByAddress(): Discovering is started for IP [{ipAddress}] at {start.ToString("HH:mm:ss")}");

            // Each engine gets its own try; a NoDeviceConnectionException or any other non-SQL
            // failure, other than cancellation, only moves on to the next engine.
            foreach (var discoveryEngine in _discoveryEngines)
            {
                try
                {
                    // Checked before each engine; the resulting OperationCanceledException is
                    // rethrown below, so a cancelled job leaves the stored devices as they are.
                    cancellationToken.ThrowIfCancellationRequested();

                    var discoveredDevices = discoveryEngine.GetInitialDeviceData(ipAddress, discoveryDetails.DeviceConnectionParams, deletedDeviceIds, cancellationToken);

                    foreach (var discoveredDevice in discoveredDevices)
                    {
                        // Ids come from the engine, so a device found under a new address still
                        // maps to its stored record. A null result means the device is new, and it
                        // is always written.
                        var existingDevice = deviceDataAccess.GetDeviceBaseInfoLight(new[] { discoveredDevice.DeviceId }).FirstOrDefault();

                        if (IsExistingDeviceShouldBeOverwritten(ipAddress, existingDevice, discoveryDetails))
                        {
                            // The write comes before polling so that toner data is stored against
                            // an existing device. Polling failures are logged inside
                            // PollDeviceAfterDiscovering and do not stop the loop unless
                            // ThrowIfDatabaseNotAvaileble rethrows them.
                            deviceDataAccess.InsertOrUpdate(discoveredDevice);
                            PollDeviceAfterDiscovering(discoveredDevice);
                        }
                        else
                        {
                            logger.LogDebug($"DiscoverByAddress(): Existing device shouldn't been overwritten by new one with IP {ipAddress}");
                        }
                    }

                    logger.LogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - start).TotalMilliseconds} ms. Used discovery engine = {discoveryEngine.GetType().Name}");

                    // Returning here ends discovery for this address. The reported DeviceId is
                    // that of the first device the engine returned, even when several were
                    // written.
                    return new DiscoveryJobResult()
                    {
                        DeviceIp = ipAddress.ToString(),
                        DeviceId = discoveredDevices[0].DeviceId,
                        JobResult = DiscoveryResultType.Success
                    };
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // A SQL failure skips any remaining engines and reaches the caller, unlike
                    // other errors.
                    throw ex;
                }
                catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
                {
                    // The filter lets only cancellation of this job's token escape. An
                    // OperationCanceledException raised for any other reason falls to the general
                    // catch and the next engine.
                    throw;
                }
                catch (Exceptions.NoDeviceConnectionException ex)
                { 
                    // Logged at debug level because it means this engine found no device, an
                    // expected outcome when engines are tried in turn.
                    logger.LogDebug($"DiscoverByAddress(): Device with IP = {ipAddress} discovery failed using {discoveryEngine.GetType().Name}. " + ex); 
                }
                catch (Exception ex)
                {
                    logger.LogError($"DiscoverByAddress(): Device with IP = {ipAddress} discovery failed using {discoveryEngine.GetType().Name}. Exception: {ex}");
                }
            }

            logger.LogDebug($"DiscoverByAddress(): Discovering is finished for IP [{ipAddress}] at {DateTime.Now.ToString("HH:mm:ss")}. Duration = {(int)(DateTime.Now - start).TotalMilliseconds} ms. Device with IP = {ipAddress} is not connected.");
            // Reached only after every engine threw an exception that was caught.
            deviceDataAccess.UpdateStatusByIpAddress(ipAddress.ToString(), DeviceStatus.NotConnected);
            return new DiscoveryJobResult()
            {
                DeviceIp = ipAddress.ToString(),
                JobResult = DiscoveryResultType.Failed
            };
        }

        private bool IsExistingDeviceShouldBeOverwritten(IPAddress discoveredDeviceIp, DeviceBaseInfoLight existingDevice, DiscoveryDetails discoveryDetails)
        {
            if (existingDevice != null)
            {
                var existingDeviceIp = IPAddress.Parse(existingDevice.IpAddress);

                if (existingDeviceIp.Equals(discoveredDeviceIp) ||
                    !IsExistingDeviceIpSpecifiedForDiscovering(existingDeviceIp, discoveryDetails))
                    return true;

                if (discoveredDeviceIp.AddressFamily == AddressFamily.InterNetwork &&
                    existingDeviceIp.AddressFamily == AddressFamily.InterNetworkV6)
                    return true;

                if (discoveredDeviceIp.AddressFamily == AddressFamily.InterNetworkV6 &&
                    existingDeviceIp.AddressFamily == AddressFamily.InterNetwork)
                    return false;

                var allIPsSortedByImportence = GetAllSpecifiedIpsSortedByImportence(discoveryDetails);

                if (allIPsSortedByImportence != null && allIPsSortedByImportence.Any())
                {
                    bool discoveredDeviceIPInRange = false;
                    bool existingDeviceIPInRange = false;

                    foreach (var ipAddress in allIPsSortedByImportence)
                    {
                        // Addresses are compared as text, so list entries match only when written
                        // exactly as IPAddress.ToString formats them.
                        if (string.Equals(ipAddress, discoveredDeviceIp.ToString()))
                        {
                            discoveredDeviceIPInRange = true;

                            if (existingDeviceIPInRange)
                                return false;
                        }

                        if (string.Equals(ipAddress, existingDeviceIp.ToString()))
                        {
                            existingDeviceIPInRange = true;

                            if (discoveredDeviceIPInRange)
                                return true;
                        }
                    }

                    // Only the stored address appeared in the list, so the stored device is kept.
                    // If neither address appeared, or only the new one did, the method falls
                    // through to true.
                    if (existingDeviceIPInRange)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks explicit addresses, then imported addresses, then each range, inclusive at both
        /// ends, using the unsigned ordering of DiscoveryHelper.Compare.
        /// </summary>
        private bool IsExistingDeviceIpSpecifiedForDiscovering(IPAddress existingDeviceIp, DiscoveryDetails discoveryDetails)
        {
            if (discoveryDetails.ByAddresses != null &&
                discoveryDetails.ByAddresses.Addresses.Contains(existingDeviceIp.ToString()))
                return true;

            if (discoveryDetails.ByImportingAddresses != null &&
                discoveryDetails.ByImportingAddresses.Addresses.Contains(existingDeviceIp.ToString()))
                return true;

            if (discoveryDetails.ByRangesAddresses != null && discoveryDetails.ByRangesAddresses.RangesAddresses.Count() > 0)
            {
                foreach (var rangeAddress in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    if (existingDeviceIp.Compare(IPAddress.Parse(rangeAddress.StartIp)) >= 0 &&
                        existingDeviceIp.Compare(IPAddress.Parse(rangeAddress.EndIp)) <= 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// List order is the priority order used by IsExistingDeviceShouldBeOverwritten. Explicit
        /// addresses come first, then every address of each range, expanded in range order, then
        /// imported addresses. When an address appears more than once, its earliest position is the
        /// one that decides.
        /// </summary>
        private List<string> GetAllSpecifiedIpsSortedByImportence(DiscoveryDetails discoveryDetails)
        {
            var orderedAddresses = new List<string>();

            if (discoveryDetails.ByAddresses != null && discoveryDetails.ByAddresses.Addresses.Any())
            {
                orderedAddresses.AddRange(discoveryDetails.ByAddresses.Addresses);
            }

            if (discoveryDetails.ByRangesAddresses != null && discoveryDetails.ByRangesAddresses.RangesAddresses.Any())
            {
                foreach (var ipRange in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    orderedAddresses.AddRange(IpHelper.GetIPRange(ipRange.StartIp, ipRange.EndIp));
                }
            }

            if (discoveryDetails.ByImportingAddresses != null && discoveryDetails.ByImportingAddresses.Addresses.Any())
            {
                orderedAddresses.AddRange(discoveryDetails.ByImportingAddresses.Addresses);
            }

            return orderedAddresses;
        }

        /// <summary>
        /// Polls toner levels once for a freshly written device. Errors at either level are logged
        /// and swallowed unless ThrowIfDatabaseNotAvaileble rethrows them; an exception rethrown
        /// from the inner catch is caught and logged again by the outer one.
        /// </summary>
        private void PollDeviceAfterDiscovering(DeviceModel device)
        {
            try
            {
                var adaptorParams = new DeviceAdaptorParams(device.ConnParams)
                {
                    BaseModelName = device.BaseModelName,
                    BrandName = device.BrandName,
                    IpAddress = device.IpAddress,
                    ModelName = device.ModelName,
                    SerialNumber = device.SerialNumber,
                    IsLocalDeviceAgent = device.IsConnectedViaLocalDeviceAgent
                };

                if (device.Firmware != null && device.Firmware.SystemFirmware != null)
                {
                    // Keeps the text after the first dot, so A.B.C gives B.C. With no dot, IndexOf
                    // returns -1 and the whole string is kept.
                    adaptorParams.SystemFirmwareVersion = device.Firmware.SystemFirmware.Substring(device.Firmware.SystemFirmware.IndexOf('.') + 1);
                }

                var deviceController = DeviceController.GetController(adaptorParams);

                // This local resolves IDeviceWorkerDataAccess from the container on each call and
                // hides the class's IDeviceDataAccess property.
                var deviceDataAccess = IoC.Instance().Get<IDeviceWorkerDataAccess>();

                try
                {
                    // The colour flag is passed to TonersExtractor. A null extraction result
                    // leaves stored toner data untouched.
                    var isColor = deviceController.GetBoolProperty(5006, "color");

                    var toners = new TonersExtractor(deviceController, device.IpAddress, isColor).ExtractProperties();
                    
                    if (toners != null)
                    {                        
                        deviceDataAccess.UpdateDeviceToners(device.DeviceId, toners);
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError($"PollDeviceAfterDiscovering(): Exception occurred during obtaining device toners for device {device.DeviceId} '{device.ModelName}' [{device.IpAddress}]: {ex}");
                    ex.ThrowIfDatabaseNotAvaileble();
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"PollDeviceAfterDiscovering(): Discovered device polling failed for device {device.DeviceId} '{device.ModelName}' [{device.IpAddress}]: {ex}");
                ex.ThrowIfDatabaseNotAvaileble();
            }
        }

        private bool IsOptionalFunctionalSupported(IDeviceController deviceController)
        {
            var rrDestinations = (RequestResult)deviceController.GetProperty(2147152);

            return rrDestinations != null && !rrDestinations.isError() && rrDestinations.VectorValue != null && rrDestinations.VectorValue.Count > 0;
        }

    }
}
