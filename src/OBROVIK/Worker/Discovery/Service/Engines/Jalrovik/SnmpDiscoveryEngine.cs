/*
 * Discovers a network device at one IP address over SNMP and builds a DeviceModel that describes
 * it. GetInitialDeviceData makes an SNMPv3 attempt and then an SNMPv1/v2 attempt, each on a clone
 * of the connection settings, and each attempt runs DiscoverDevice. DiscoverDevice calls
 * InitializeDevice, which probes SNMP, settles on a controller and reads the identity fields that
 * form the device id. The controller is Jalrovik, generic or model-specific, depending on the
 * brand and on whether the model controller answers. DiscoverDevice then rejects deleted ids and
 * adds firmware, host name, status and OEM data through that same controller. Failures are mostly
 * signalled by exceptions, and the cancellation token is checked between remote reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DocumentBoxController;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Worker.Discovery.Service.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Worker.Discovery.Service.Exceptions;
using Common = OBROVIK.Utility.Common.Common;

namespace OBROVIK.Worker.Discovery.Service.Engines.Jalrovik
{
    public class SnmpDiscoveryEngine : IJalrovikDiscoveryEngine
    {
        /// <summary>
        /// These are the controller names passed to DeviceController.GetController. The first is
        /// the starting controller for every device, and the second replaces it once the brand
        /// turns out not to be Jalrovik.
        /// </summary>
        private const string JALROVIK_CONTROLLER = "JALROVIK";
        private const string GENERIC_CONTROLLER = "GENERIC";
        private const int MINIMAL_PING_TIMEOUT = 300;
        /// <summary>
        /// These are the attempt count and the pause in milliseconds that InitializeDevice passes
        /// to GetStringProperty for each identity read.
        /// </summary>
        private const int GET_PROPERTY_RETRIES = 2;
        private const int GET_PROPERTY_INTERVAL = 100; // in miliseconds

        // toners
        private const int TonerCurrentLevelIndex = 0;
        private const int BlackTonerIndex = 3;
        private const int YellowTonerIndex = 2;
        private const int MagentaTonerIndex = 1;
        private const int CyanTonerIndex = 0;

        // Snmp related
        private static readonly string INITIAL_OID = Mib.Instance.GetOid("prtGeneralReset", 1);
        private static ILogger<SnmpDiscoveryEngine> logger = Logger.Create<SnmpDiscoveryEngine>();
        private readonly IDeviceDataAccess dataAccess;

        public SnmpDiscoveryEngine(IDeviceDataAccess deviceDataAccess)
        {
            dataAccess = deviceDataAccess;
        }

        /// <summary>
        /// Discover JALROVIK device with the specified <paramref name="ipAddress"/>,
        /// relevant <paramref name="connectionParams"/> and skip device
        /// in case its <see cref="DeviceModel.DeviceId"/> exists within <paramref name="deletedDeviceIds"/>.
        /// In case device is discovered successfully, the instance of <see cref="DeviceModel"/> is returned.
        /// In other cases it throws an exception, as a failure indicator.
        /// </summary>
        /// <param name="ipAddress">the device <see cref="IPAddress"/></param>
        /// <param name="connectionParams">the JALROVIK device <see cref="DeviceConnectionParams"/></param>
        /// <param name="deletedDeviceIds">the deleted device ids, to be searched</param>
        /// <param name="cancellationToken">the cancellation token</param>
        /// <returns>The list of discovered <see cref="DeviceModel"/> instances</returns>
        public List<DeviceModel> GetInitialDeviceData(IPAddress ipAddress, DeviceConnectionParams connectionParams,
            IReadOnlyCollection<string> deletedDeviceIds, CancellationToken cancellationToken)
        {
            DeviceModel device = null;
            // The v3 attempt uses the clone with v1/v2 switched off, so DiscoverDevice is asked to
            // talk only v3 and the caller's object is not modified here.
            if (connectionParams.IsUseSnmpv3)
            {
                try
                {
                    var v3ConnectionParams = connectionParams.Clone();
                    v3ConnectionParams.IsUseSnmpv1v2 = false;

                    device = DiscoverDevice(ipAddress, v3ConnectionParams, deletedDeviceIds, cancellationToken);
                }
                catch (Exception)
                {
                    // A v3 failure is swallowed only when v1/v2 is also allowed, so that the
                    // fallback below can run. Otherwise the original exception reaches the caller.
                    if (!connectionParams.IsUseSnmpv1v2)
                    {
                        throw;
                    }
                }
            }

            // Runs when v1/v2 is allowed and v3 produced no device, either because v3 was off or
            // because it failed. If both flags are false, neither branch runs and the returned
            // list holds a single null.
            if (connectionParams.IsUseSnmpv1v2 && device == null)
            {
                try
                {
                    var v1v2ConnectionParams = connectionParams.Clone();
                    v1v2ConnectionParams.IsUseSnmpv3 = false;
                    device = DiscoverDevice(ipAddress, v1v2ConnectionParams, deletedDeviceIds, cancellationToken);
                }
                catch (Exception)
                {
                    // device is still null whenever this catch is reached, because the assignment
                    // above did not complete, so a v1/v2 failure is rethrown to the caller.
                    if (device == null)
                    {
                        throw;
                    }
                }
            }

            // The list always has exactly one element: the discovered device, or null in the case
            // noted above.
            return new List<DeviceModel> {device};
        }

        private DeviceModel DiscoverDevice(IPAddress ipAddress, DeviceConnectionParams connectionParams,
            IReadOnlyCollection<string> deletedDeviceIds, CancellationToken cancellationToken)
        {
            logger.LogDebug($"DiscoverDevice(): Started. IP: {ipAddress}");

            IDeviceController controller = null;

            // The out controller is the one InitializeDevice finally settled on, and it is reused
            // for every later read of this device.
            var device = InitializeDevice(ipAddress, connectionParams, cancellationToken, out controller);

            if (device != null && controller != null)
            {
                // A deleted device is reported by throwing. In GetInitialDeviceData, a deleted
                // device found over v3 is therefore tried again over v1/v2 when that is allowed,
                // and it fails there the same way.
                if (deletedDeviceIds.Any(d => d == device.DeviceId))
                {
                    var exceptionMessage =
                        $"IP address {ipAddress} was skipped during discovering for a device with id = {device.DeviceId} has been deleted";
                    logger.LogDebug("DiscoverDevice(): " + exceptionMessage);
                    throw new Exception(exceptionMessage);
                }

                // Firmware is read first. Both versions are vital, so a failure here aborts
                // discovery before the host name and status are fetched.
                FetchBasicDeviceFirmwares(ref device, controller, cancellationToken);
                FetchInitialDeviceData(ref device, controller, cancellationToken);
                // Stores the version-specific parameter set used for this attempt, with the other
                // protocol flag switched off.
                device.ConnParams = connectionParams;
                logger.LogDebug($"DiscoverDevice(): DeviceModel built for IP: {ipAddress}");
                return device;
            }

            return null;
            }

        private DeviceModel InitializeDevice(IPAddress ipAddress, DeviceConnectionParams connectionParams,
            CancellationToken cancellationToken, out IDeviceController controller)
        {
            if (ipAddress == null)
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            if (connectionParams == null)
            {
                throw new ArgumentNullException(nameof(connectionParams));
            }

            // check communication
            if (!CheckSnmpResponce(ipAddress, connectionParams))
            {
                // A failed SNMP probe is reported with NoDeviceConnectionException, unlike the
                // plain exceptions used below for missing data.
                throw new NoDeviceConnectionException($"Device {ipAddress} is not connected by SNMP");
            }

            cancellationToken.ThrowIfCancellationRequested();
            
            // Every controller created in this method receives this same connParams object. The
            // VersionSystem assigned to it further down is therefore in place when the
            // model-specific controller is requested.
            var connParams = DiscoveryHelper.ConnectionParamsToAdaptorParams(connectionParams, ipAddress);
            controller = DeviceController.GetController(JALROVIK_CONTROLLER, connParams);

            // One table is reused for all the retried identity reads below.
            Hashtable addParams = new Hashtable();

            var delayMs = connectionParams.SnmpTimeoutMs();

            // Floors of 3 retries and 15000 ms apply to property reads during discovery even when
            // the configured values are lower. For example, SnmpTimeout 5000 is raised to 15000.
            addParams["snmp-retry"] = Math.Max(3, connectionParams.SnmpRetries);
            addParams["snmp-timeout"] = Math.Max(15000, delayMs);

            cancellationToken.ThrowIfCancellationRequested();

            // try to get ModelName several times 
            string modelName = GetStringProperty(controller, (int) RemoteProcedureIds.PropClientModelName, addParams,
                GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL);

            // The model name is mandatory for every brand, because it is the fallback source of
            // the brand name and of the model-specific controller name.
            if (string.IsNullOrWhiteSpace(modelName))
            {
                logger.LogWarning(
                    $"(InitializeDevice(): IP: {ipAddress}. Unable to add device with empty model name");
                throw new Exception($"Device {ipAddress} modelName is empty");
            }

            cancellationToken.ThrowIfCancellationRequested();

            // try to get brandName with RPID_PROP_MA_MANUFACTURENAME 
            string brandName = GetStringProperty(controller, (int) RemoteProcedureIds.PropMaManufacturerName,
                addParams, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL);

            if (string.IsNullOrWhiteSpace(brandName))
            {
                // no response for in case of not not jalrovik device
                // so we should guess brandName from model name
                brandName = modelName.Split(' ').FirstOrDefault();

                logger.LogWarning(
                    $"InitializeDevice(): IP: {ipAddress}. Brand name is empty. Get brand name: {brandName} from model name: {modelName}");
            }

            // A non-Jalrovik brand switches to the generic controller before the series name and
            // serial number are read, so those reads go through the generic implementation.
            if (!DiscoveryHelper.IsJalrovik(brandName))
            {
                logger.LogDebug(
                    $"InitializeDevice(): IP: {ipAddress}. Printer is not JALROVIK device. Brand name = '{brandName}'");

                // in case of not Jalrovik device we should set GenericController to continue GetBasicDevice Info
                controller = DeviceController.GetController(GENERIC_CONTROLLER, connParams);
            }

            cancellationToken.ThrowIfCancellationRequested();

            // try to get BaseModelName several times 
            string baseModelName = GetStringProperty(controller, (int) RemoteProcedureIds.PropAoSeriesName,
                addParams, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL);

            cancellationToken.ThrowIfCancellationRequested();

            // Only Jalrovik devices try a model-specific controller. The series name takes priority
            // over the model name when it is present.
            if (DiscoveryHelper.IsJalrovik(brandName))
            {
                string refinedModelName = modelName;
                // The IsJalrovik check repeats the enclosing condition, so only the baseModelName
                // test decides here.
                if (DiscoveryHelper.IsJalrovik(brandName) && !string.IsNullOrWhiteSpace(baseModelName))
                {
                    // Example: model 'Acme X200 Pro' with series 'X200' requests the 'X200'
                    // controller, while with no series the full model name is used.
                    refinedModelName = baseModelName;
                }

                // Only the part after the first dot is kept, so '3.12.0045' becomes '12.0045'. A
                // version with no dot is kept whole because IndexOf returns -1, and a null or
                // empty version leaves VersionSystem empty.
                var systemFirmwareVersion = controller.GetStringProperty((int) RemoteProcedureIds.PropSystemVersion);

                // init version in case it was set - first symbol is postition, should be grubbed
                connParams.AdaptorSoapParams.VersionSystem =
                    string.IsNullOrEmpty(systemFirmwareVersion)
                        ? string.Empty
                        : systemFirmwareVersion.Substring(systemFirmwareVersion.IndexOf('.') + 1);

                // The controller is looked up by the series or model name and receives connParams
                // with the trimmed version already set.
                var modelSpecificController = DeviceController.GetController(refinedModelName, connParams);

                // The model-specific controller is tested by reading the system version. If the
                // controller does not support that SOAP method, the jalrovik-generic controller is
                // kept.
                var result = modelSpecificController.GetProperty((int) RemoteProcedureIds.PropSystemVersion, addParams) as RequestResult;
                // A response that is not a RequestResult also keeps the jalrovik-generic
                // controller.
                if (result == null || result.getError() == CommunicationError.SoapUnsupportedMethod)
                {
                    logger.LogDebug(
                        $"InitializeDevice(): IP: {ipAddress}. We got an invalid model specific controller, continue to use jalrovik-generic controller instead");
                }
                else
                {
                    logger.LogDebug(
                        $"InitializeDevice(): IP: {ipAddress}. Replacing jalrovik-generic controller with a model-specific one");
                    // From here on, the serial number, the MAC address and all later reads in
                    // DiscoverDevice go through the model-specific controller.
                    controller = modelSpecificController;
                }
            }

            cancellationToken.ThrowIfCancellationRequested();

            // try to get serialNumber several times 
            string serialNumber = GetStringProperty(controller, (int) RemoteProcedureIds.PropClientSerialNumber,
                addParams, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL);
            // A serial number is mandatory only for Jalrovik devices. Other brands may rely on the
            // MAC address for the id.
            if (DiscoveryHelper.IsJalrovik(brandName) && string.IsNullOrWhiteSpace(serialNumber))
            {
                logger.LogWarning(
                    $"InitializeDevice(): IP: {ipAddress}. Unable to add {JALROVIK_CONTROLLER} device with empty serial number");
                throw new Exception($"Device {ipAddress} is {JALROVIK_CONTROLLER} but serialNumber is empty");
            }

            cancellationToken.ThrowIfCancellationRequested();

            // try to get macAddress several times 
            var macAddress = GetStringProperty(controller, (int) RemoteProcedureIds.PropMacAddress,
                                 addParams, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL) ?? string.Empty;

            cancellationToken.ThrowIfCancellationRequested();

            // A null id from GenerateDeviceId stops discovery. macAddress is never null at this
            // point, because a failed read was turned into an empty string.
            var deviceId =
                DiscoveryHelper.GenerateDeviceId(DiscoveryHelper.IsJalrovik(brandName), serialNumber, macAddress);
            if (deviceId == null)
            {
                logger.LogWarning(
                    $"InitializeDevice(): IP: {ipAddress}. Unable to add device using empty device id");
                throw new Exception($"Device {ipAddress} deviceId is empty");
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Only the identity fields are filled in here. Firmware, host name, status and
            // connection settings are added later by DiscoverDevice, so the log below shows them
            // before they are set.
            var device = new DeviceModel
            {
                DeviceId = deviceId,
                SerialNumber = serialNumber,
                BaseModelName = baseModelName,
                ModelName = modelName,
                BrandName = brandName,
                IpAddress = ipAddress.ToString(),
                SortableIpAddress = Common.IpHelper.GetConvertedIpAddress(ipAddress),
                MACAddress = macAddress
            };

            logger.LogDebug(
                $"InitializeDevice(): Initialized device: DeviceId - {device.DeviceId}, SerialNumber - {device.SerialNumber}, ModelName - {device.ModelName}, BaseModelName - {device.BaseModelName}, IpAddress - {device.IpAddress}, HostName - {device.HostName}, MACAddress - {device.MACAddress}, BrandName - {device.BrandName}, Status - {device.Status}, AuthenticationMode - {device.AuthenticationMode}");

            return device;
        }

        private void FetchBasicDeviceFirmwares(ref DeviceModel device, IDeviceController controller,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // A new DeviceFirmware replaces device.Firmware only after both reads succeed. Because
            // both are vital, an exception from either read propagates and Firmware is left as it
            // was.
            var deviceFirmware = new DeviceFirmware();
            deviceFirmware.SystemFirmware = GetFirmwareVersion((int) RemoteProcedureIds.PropSystemVersion, controller,
                isVitalFirmware: true);
            deviceFirmware.EngineFirmware = GetFirmwareVersion((int) RemoteProcedureIds.PropEngineVersion, controller,
                isVitalFirmware: true);

            device.Firmware = deviceFirmware;
        }

        /// <summary>
        /// Gets the firmware version
        /// </summary>
        /// <param name="firmwarePropertyId">The firmware property identifier</param>
        /// <param name="controller">The device controller</param>
        /// <param name="isVitalFirmware">if set to <c>true</c> [is vital firmware].</param>
        /// <returns>The firmware version</returns>
        private string GetFirmwareVersion(int firmwarePropertyId, IDeviceController controller, bool isVitalFirmware)
        {
            try
            {
                return controller.GetStringProperty(firmwarePropertyId);
            }
            catch (Exception ex)
            {
                logger.LogError(
                    $"GetFirmwareVersion(): Exception occurred during fetching firmware versions with id = {firmwarePropertyId}: {ex}");
                // Failures are always logged. A vital read rethrows the original exception, while
                // a non-vital one falls through and returns null.
                if (isVitalFirmware)
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Fetches the initial device data
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="deviceController">The device controller</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <exception cref="System.Exception">Unable to obtain status from device</exception>
        private void FetchInitialDeviceData(ref DeviceModel device, IDeviceController deviceController,
            CancellationToken cancellationToken)
        {
            try
            {
                // Any failure while reading the host name, including a response that is not a
                // RequestResult, ends in the catch and leaves HostName empty rather than aborting
                // discovery.
                var requestResult = deviceController.GetProperty((int) RemoteProcedureIds.PropMaSystemeName) as RequestResult;
                device.HostName = requestResult.StringValue;
            }
            catch (Exception ex)
            {
                logger.LogWarning(
                    $"FetchInitialDeviceData(): Exception occurred during fetching device '{device.IpAddress}' host name and location: {ex}");
                device.HostName = string.Empty;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Status is mandatory. A null or empty string throws, which fails DiscoverDevice and
            // therefore this protocol attempt.
            var status = deviceController.GetStringProperty((int) RemoteProcedureIds.PropMaPgsubunitStatus);
            if (!string.IsNullOrEmpty(status))
            {
                device.Status = DeviceStatuses.Map(status);
            }
            else
            {
                logger.LogError($"FetchInitialDeviceData(): Unable to obtain status from device {device.IpAddress}");
                throw new Exception($"Unable to obtain status from device {device.IpAddress}");
            }

            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // The model and brand found earlier are passed as parameters to the OEM
                // equipment-name query, and the controller then turns the RequestResult into a
                // string.
                var param = new Hashtable();
                param["DEV_MODELNAME"] = device.ModelName;
                param["DEV_BRANDNAME"] = device.BrandName;
                var equipmentResult = deviceController.GetProperty((int) RemoteProcedureIds.PropOemEquipmentName, param) as RequestResult;

                device.OemBrandName = deviceController.GetStringProperty(equipmentResult);
                // If the OEM read fails, EquipmentId is not read either, because both share one
                // try block. Errors here are only logged and do not stop discovery.
                device.EquipmentId = deviceController.GetStringProperty((int) RemoteProcedureIds.PropEquipmentId);
            }
            catch (Exception ex)
            {
                logger.LogError(
                    $"FetchInitialDeviceData(): Exception occurred during fetching additional information for device '{device.IpAddress}': {ex}");
            }

            cancellationToken.ThrowIfCancellationRequested();
        }

        private void FetchDeviceCapabilities(ref DeviceModel device, IDeviceController controller,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // All five flags share one try block. An exception stops the remaining reads, keeps
            // the flags already set, and is only logged.
            try
            {
                device.IsHddSsdSupported = controller.IsHddSsdSupported();
                device.IsFaxSupported = controller.IsFaxSupported();
                device.IsOptionalHddInstalled = controller.IsOptionalHddInstalled();
                device.IsScanExtensionActivated = controller.IsScanExtensionActivated();
                device.IsPdfSearchable = controller.IsPdfSearchable();
            }
            catch (Exception ex)
            {
                logger.LogError($"FetchDeviceCapabilities(): IP: {device.IpAddress}. Exception: Message: {ex.Message}");
            }
        }

        private void FetchAuthenticationMode(ref DeviceModel device, IDeviceController controller,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // A missing or error response counts as authentication Off rather than as a failure.
            // Otherwise, the string value is mapped by DiscoveryHelper.GetAuthenticateMode.
            var requestResult = controller.GetProperty((int) RemoteProcedureIds.GetAuthenticationInfo) as RequestResult;

            if (requestResult == null || requestResult.isError())
            {
                device.AuthenticationMode = AuthenticateMode.Off;
                return;
            }

            device.AuthenticationMode = DiscoveryHelper.GetAuthenticateMode(requestResult.StringValue);
        }

        private void FetchDocumentBoxMaxQuota(ref DeviceModel device, IPAddress ipAddress,
            IDeviceController controller, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var docBoxValue = controller.GetStringProperty((int) RemoteProcedureIds.PropDocBoxExists);

            // The quota is read only when the document-box value contains 'Yes' and at least one
            // of the HDD/SSD, optional HDD or fax flags is set. Those flags are written by
            // FetchDeviceCapabilities, and ConnParams, BaseModelName and IpAddress must also be
            // set before this runs.
            var docBoxExists = !string.IsNullOrEmpty(docBoxValue) && docBoxValue.Contains("Yes");
            var hasHddOrSsd = device.IsHddSsdSupported;
            var hdd = device.IsOptionalHddInstalled;
            var fax = device.IsFaxSupported;

            if (docBoxExists && (hasHddOrSsd || hdd || fax))
            {
                try
                {
                    var deviceAdaptorParams = new DeviceAdaptorParams(device.ConnParams);
                    // VersionSystem below gets the last seven characters of the system firmware
                    // version; for example, a 12-character version keeps characters 5 to 11. A
                    // version shorter than seven characters throws, and the catch logs it.
                    var connParams =
                        DiscoveryHelper.ConnectionParamsToAdaptorParams(device.ConnParams, ipAddress);
                    // fix: we need check firstly where we need to get information - ssl or soap
                    // because we use soap method (but with "ssl channel") to get information
                    // hence version should have following format (in contrast to soap - xx.00.0000). 
                    connParams.AdaptorSoapParams.VersionSystem =
                        deviceAdaptorParams.SystemFirmwareVersion.Substring(
                            deviceAdaptorParams.SystemFirmwareVersion.Length - 7);

                    var docBoxController = DocumentBoxController.GetController(device.BaseModelName, connParams);
                    // Login comes before setServer and the quota query. The quota is requested
                    // with the argument "0" and stored on the device.
                    docBoxController.login(deviceAdaptorParams.LoginUserName,
                        deviceAdaptorParams.LoginPassword,
                        false);
                    docBoxController.setServer(device.BaseModelName, device.IpAddress);
                    device.DocumentBoxMaxQuota = docBoxController.getUserBoxMaxQuotaSize("0");
                }
                catch (Exception ex)
                {
                    logger.LogError(
                        $"FetchDocumentBoxMaxQuota(): IP: {device.IpAddress}. Exception: Message: {ex.Message}");
                }
            }
        }

        public bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams)
        {
            try
            {
                // Sends one SNMP GET for INITIAL_OID and returns true only when a response arrives
                // with OperationStatus.Success. Any exception, including one from the adaptor
                // cast, is logged and turned into false, so callers never see an exception from
                // here.
                var dest = DiscoveryHelper.CommunicationSettingsToTargetInfo(connectionParams, ipAddress);

                var af = AdaptorFactory.Instance;
                var snmpProcessor = (SnmpAdaptor) af.GetAdaptor("Snmp");
                var snmpTarget = af.GetTarget("Snmp", dest) as SnmpTarget;

                var data = snmpProcessor.SendGet(snmpTarget, INITIAL_OID);
                var result = data != null && data.OpStatus == OperationStatus.Success;

                logger.LogDebug($"CheckSnmpResponce(): ipAddress[{ipAddress}]: Finished, result: {result}");

                return result;
            }
            catch (Exception ex)
            {
                logger.LogError($"CheckSnmpResponce: Exception for {ipAddress}. Exception: {ex}");
                return false;
            }
        }

        private string GetStringProperty(IDeviceController dc, int propID, Hashtable additionalParams,
            int retries, int sleepTime)
        {
            // A non-positive count still makes one attempt.
            if (retries <= 0)
            {
                retries = 1;
            }

            // An attempt succeeds only with a RequestResult that is not an error and has a
            // non-empty string, so an empty answer is retried like a failure.
            for (int i = 0; i < retries; i++)
            {
                var result = dc.GetProperty(propID, additionalParams) as RequestResult;

                if (result != null && !result.isError() &&
                    !string.IsNullOrEmpty(result.StringValue))
                {
                    return result.StringValue;
                }

                // The pause also follows the last failed attempt. With retries 2 and sleepTime
                // 100, a property that never answers costs two reads and 200 ms of sleep before
                // null is returned.
                System.Threading.Thread.Sleep(sleepTime);
            }

            return null;
        }
    }
}
