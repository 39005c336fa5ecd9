/*
 * Upgrades the firmware of one device and turns the outcome into per-component operation results.
 * UpgradeFirmware marks the device busy, builds a Firmware from the request, reads the device's
 * current firmware from the communication agent's "devices/properties" route, and checks whether
 * the package applies. The caller whose InsertPackageId call returns true extracts the package
 * from file storage and starts an HTTP or TFTP file server bound to a local address. A caller that
 * gets false polls the data access layer until that server info is stored. The inner upgrade
 * service runs the device upgrade and raises progress events, and GetOperationResult maps each
 * colon-separated component of the result to a sub-operation entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions;
using OBROVIK.Service.Device.Filters.ExtenstionService;
using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Worker.FirmwareUpgrade.Services
{
    /// <summary>
    /// Implements IWorkerServiceExtension by forwarding each of its members to the inherited
    /// WorkerServiceExtension method of the same name. The upgrade work itself goes to an inner
    /// upgrade service created in the constructor.
    /// </summary>
    public class FwUpgradeService : WorkerServiceExtension, IFwUpgradeService, IWorkerServiceExtension
    {
        /// <summary>
        /// The data access, logger, file storage and extractor are resolved from the IoC container
        /// as Lazy values. Each is taken only when its property below first reads .Value.
        /// </summary>
        readonly Lazy<IFirmwareUpgradeDataAccess> lazyFirmwareDataAccess = IoC.Instance().GetLazy<IFirmwareUpgradeDataAccess>();
        readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        /// <summary>
        /// The field named lazyFilterService holds the logger that the log property returns.
        /// </summary>
        readonly Lazy<ILogger<FwUpgradeService>> lazyFilterService = IoC.Instance().GetLazy<ILogger<FwUpgradeService>>();
        readonly Lazy<IFileStorage> lazyFileStorage = IoC.Instance().GetLazy<IFileStorage>();
        readonly Lazy<ILocalFirmwareExtractor> lazyLocalExtractor = IoC.Instance().GetLazy<ILocalFirmwareExtractor>();

        /// <summary>
        /// The polling in UpgradeFirmware waits at most CheckExtractedFirmwareTime ×
        /// CheckExtractedCount = 3000 ms × 100 = 300 seconds for the server info to be stored.
        /// </summary>
        private static readonly int CheckExtractedFirmwareTime = 3000; // ms
        private static readonly int CheckExtractedCount = 100;

        private readonly IRegistryClient registryClient;
        private IFirmwareUpgradeDataAccess firmwareDataAccess
        {
            get
            {
                return lazyFirmwareDataAccess.Value;
            }
        }

        protected ILogger<FwUpgradeService> log
        {
            get
            {
                return lazyFilterService.Value;
            }
        }
        private IFileStorage fileStorage
        {
            get
            {
                return lazyFileStorage.Value;
            }
        }

        private ILocalFirmwareExtractor localExtractor
        {
            get
            {
                return lazyLocalExtractor.Value;
            }
        }
        
        /// <summary>
        /// A single inner service per instance, so its OnUpgradeProgress event is shared by every
        /// upgrade run through this object.
        /// </summary>
        private readonly IFirmwareUpgradeService accessDeviceFwuService;

        /// <summary>
        /// These explicit implementations only pass the call through to the base class.
        /// </summary>
        DeviceAdaptorParams IWorkerServiceExtension.GetAddaptorsParams(string deviceId) => base.GetAddaptorsParams(deviceId);

        bool IWorkerServiceExtension.IsDeviceDeleted(string deviceId) => base.IsDeviceDeleted(deviceId);

        void IWorkerServiceExtension.UpdateDeviceStatus(string deviceId, DeviceStatus status) => base.UpdateDeviceStatus(deviceId, status);

        bool IWorkerServiceExtension.RestartDevice(DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode mode) => base.RestartDevice(adaptorParams, mode);

        DeviceInfo IWorkerServiceExtension.GetDeviceInfo(string deviceId) => base.GetDeviceInfo(deviceId);

        public FwUpgradeService(IRegistryClient registryClient)
        {
            this.registryClient = registryClient;
            this.accessDeviceFwuService = new FirmwareUpgradeService();
        }

        /// <summary>
        /// Returns early with InvalidDeviceFirmware, UnavailableDevice or the validation status
        /// before any server is started, and those results carry no server info. Otherwise the
        /// result holds the device upgrade status, one sub-result per component and the server
        /// info. An exception inside the try block leaves the status Unknown.
        /// </summary>
        public async Task<FirmwareUpgradeResultModel> UpgradeFirmware(string deviceId, FirmwareUpgradeInfo firmwareUpgradeInfo, Action<int> updateOperationProgress)
        {
            // The device is marked Busy first, before the firmware and device checks below can
            // return.
            this.lazyDeviceDataAccess.Value.UpdateDeviceStatus(deviceId, DeviceStatus.Busy);

            EventHandler<UpgradeEventArgs> handler = null;
            // The event source is shared across devices, so the handler reports progress only for
            // events whose ID matches this device.
            handler = (sender, args) =>
            {
                if (args.ID == deviceId)
                {
                    updateOperationProgress(args.Percentage);
                }
            };

            // GetServiceEndpoint is awaited synchronously through .Result. A registry miss
            // therefore surfaces here as an AggregateException around the
            // InvalidOperationException, and because this is outside the try block it reaches the
            // caller.
            var basicUrl = GetServiceEndpoint(ServiceName.DMCommAgent);
            var uri = DeviceRoutes.DeviceRouteHelper(basicUrl.Result, "devices/properties");

            // GetFirmware always returns a new object, so rejection here comes from IsValid.
            var firmware = this.GetFirmware(firmwareUpgradeInfo);
            if (firmware == null || !firmware.IsValid)
            {
                log.LogError($"UpgradeFirmware deviceId=<{deviceId}>, device firmware is null");
                return new FirmwareUpgradeResultModel(OperationStatusInfo.InvalidDeviceFirmware, firmwareUpgradeInfo.Category, firmwareUpgradeInfo.Version);
            }

            // Queries the agent with a one-element id array and takes the first entry, which is
            // null when the agent returns no device.
            var device = this.accessDeviceFwuService.GetDevicesFirmwareInfo(new[] { deviceId }, uri).Result.FirstOrDefault();
            if (device == null)
            {
                log.LogError($"UpgradeFirmware deviceId=<{deviceId}>, device FirmwareUpgradeModel is null");
                return new FirmwareUpgradeResultModel(OperationStatusInfo.UnavailableDevice, firmware.Category, firmware.Version);
            }

            // Success is returned only when the device version is older than the package, or when
            // it is newer or equal and conflicted devices may be upgraded.
            var deviceValidationStatus = this.ValidateDevicePackage(device, firmware, firmwareUpgradeInfo.UpgradeConflictedDevices);
            if (deviceValidationStatus != OperationStatusInfo.Success)
            {
                return new FirmwareUpgradeResultModel(deviceValidationStatus, firmware.Category, firmware.Version);
            }

            // The return value of InsertPackageId decides the role of this call. True means it
            // extracts the package and starts the server itself; false means it waits for the
            // server info stored under the same package id.
            var isFirmwareDownload = false;
            // The handler is subscribed only after all early returns, just before the package is
            // prepared.
            this.accessDeviceFwuService.OnUpgradeProgress += handler;
            // This default stays as the result if anything in the try block throws before
            // UpgradeDevice returns.
            UpgradeResult upgradeResult = new UpgradeResult(OperationStatusInfo.Unknown, "Unknown Error");
            StartServerAgentInfo startServerAgentInfo = new StartServerAgentInfo();

            try
            {
                isFirmwareDownload = this.firmwareDataAccess.InsertPackageId(firmwareUpgradeInfo.PackageId);
                log.LogDebug($"UpgradeFirmware deviceId=<{deviceId}> firmwareDataAccess.InsertPackageId({firmwareUpgradeInfo.PackageId}) returned {isFirmwareDownload}");

                if (isFirmwareDownload)
                {
                    // The stored package stream is unpacked to a local directory, and that
                    // directory becomes the server's file source.
                    FileEntry file = await this.fileStorage.RetrieveFile(firmwareUpgradeInfo.PackageId);
                    DirectoryInfo firmwareDirectoryInfo = localExtractor.ExtractPackage(file.FileStream);
                    // Only the file-name part of FirmwareFileInfoFullName is kept and joined to
                    // the extraction directory. For example, "a\b\main.bin" becomes "<extracted
                    // dir>\main.bin".
                    string targetPath = Path.Combine(firmwareDirectoryInfo.FullName, Path.GetFileName(firmwareUpgradeInfo.FirmwareFileInfoFullName));
                    startServerAgentInfo.ServerAgentInfo =
                        this.StartServer(firmwareUpgradeInfo.Type, targetPath, device.IpAddress);

                    // Stores the server info under the package id, which is where waiting callers
                    // read it from in the loop below.
                    this.firmwareDataAccess.UpdateServerAgentInfo(firmwareUpgradeInfo.PackageId, startServerAgentInfo.ServerAgentInfo);
                }
                else
                {
                    // The counter is declared outside the loop so its final value shows whether
                    // the loop ended by break. It equals CheckExtractedCount only when all 100
                    // reads found no server info.
                    int i = 0;
                    for (; i < CheckExtractedCount; i++)
                    {
                        log.LogDebug($"UpgradeFirmware while ({i} < {CheckExtractedCount}) is {i < CheckExtractedCount}");

                        // The thread sleeps before every read, including the first, so even an
                        // immediate hit costs 3 seconds.
                        Thread.Sleep(CheckExtractedFirmwareTime);
                        startServerAgentInfo = this.firmwareDataAccess.GetStartServerAgentInfo(firmwareUpgradeInfo.PackageId);

                        if (startServerAgentInfo.ServerAgentInfo != null)
                        {
                            break;
                        }
                    }

                    // Once the wait runs out, the upgrade is reported as DeviceBusy and no server
                    // is used.
                    if (i == CheckExtractedCount)
                    {
                        log.LogError(
                            $"UpgradeFirmware(). Extract firmware package and start file server took too long time. DeviceId - {deviceId}");
                        return new FirmwareUpgradeResultModel(OperationStatusInfo.DeviceBusy,
                            firmware.Category,
                            firmware.Version);
                    }
                }

                // The device downloads the firmware through the server described by the stored or
                // freshly created server info.
                upgradeResult = this.accessDeviceFwuService.UpgradeDevice(device, firmware, startServerAgentInfo.ServerAgentInfo);
            }
            catch (Exception ex)
            {
                log.LogError($"UpgradeFirmware deviceId=<{deviceId}>, exception=<{ex}>");
            }

            // Sub-results come from the firmware's Category and Version split per component, so a
            // single-component firmware yields one entry.
            return new FirmwareUpgradeResultModel(upgradeResult.Result, GetSubOperationResults(firmware), startServerAgentInfo.ServerAgentInfo);
        }

        /// <summary>
        /// Returns an empty OperationDetailedJSONResult when resultModel is null. Otherwise it
        /// builds one sub-operation per entry in resultModel.Results, with the previous version
        /// looked up from the device's stored firmwares and the new version as Value. A
        /// FirmwareAlreadyUpToDate entry counts as Success; every other entry takes the passed
        /// execution status cast to OperationStatus.
        /// </summary>
        public OperationDetailedJSONResult GetOperationResult(string deviceId, FirmwareUpgradeResultModel resultModel,
            OperationExecutionStatus status, FirmwareUpgradeInfo firmware, string result = null)
        {
            OperationDetailedJSONResult operationDetailedResult = new OperationDetailedJSONResult();

            if (resultModel != null)
            {
                List<SubOperationDetailedJSONResult> subOperations = new List<SubOperationDetailedJSONResult>();

                // The device's stored firmwares are read once and passed to every
                // GetPreviousVersion call in the loop.
                var deviceFirmwares = this.lazyDeviceDataAccess.Value.GetDeviceFirmwares(deviceId);

                foreach (var subOperation in resultModel.Results)
                {
                    var subOperationType = MapFirmwareType(subOperation.Category);
                    subOperations.Add(new SubOperationDetailedJSONResult()
                    {
                        Type = subOperationType,
                        Name = this.accessDeviceFwuService.GetPreviousVersion(subOperation.Category, subOperation.Version, firmware.Type, firmware.Optional, deviceFirmwares),
                        Value = subOperation.Version,
                        Reason = subOperation.Status,
                        Result = subOperation.Status == OperationStatusInfo.FirmwareAlreadyUpToDate ? OperationStatus.Success : (OperationStatus)status
                    });

                    // The dictionary is rebuilt on every pass when result text is given. It
                    // therefore ends with one entry, keyed by the type of the last sub-operation.
                    if (!string.IsNullOrEmpty(result))
                    {
                        operationDetailedResult.AdditionalParams = new Dictionary<string, string>()
                        {
                            {
                                subOperationType.ToString(),
                                result
                            }
                        };
                    }
                }

                operationDetailedResult.SubOperation = subOperations;
            }

            return operationDetailedResult;
        }

        /// <summary>
        /// Looks up the service in the registry and returns its endpoint as a string. A missing
        /// definition raises InvalidOperationException.
        /// </summary>
        private async Task<string> GetServiceEndpoint(ServiceName serviceName)
        {
            var serviceDef = await this.registryClient.GetService(serviceName);
            if (serviceDef == null)
            {
                throw new InvalidOperationException($"{serviceName} wasn't found");
            }

            return serviceDef.ServiceEndpoint.ToString();
        }

        /// <summary>
        /// Copies the request fields one to one into a Firmware. The numeric Status is cast to
        /// FirmwareStatus, and the method never returns null.
        /// </summary>
        private Firmware GetFirmware(FirmwareUpgradeInfo firmwareUpgradeInfo)
        {
            var firmware = new Firmware
            {
                Model = firmwareUpgradeInfo.Model,
                Version = firmwareUpgradeInfo.Version,
                Type = firmwareUpgradeInfo.Type,
                Category = firmwareUpgradeInfo.Category,
                CompLogic = firmwareUpgradeInfo.CompLogic,
                Status = (FirmwareStatus) firmwareUpgradeInfo.Status,
                RawData = firmwareUpgradeInfo.RawData,
                FirmwareFileInfoName = firmwareUpgradeInfo.FirmwareFileInfoName,
                FirmwareFileInfoFullName = firmwareUpgradeInfo.FirmwareFileInfoFullName,
                FirmwareBinaryFileInfoName = firmwareUpgradeInfo.FirmwareBinaryFileInfoName,
                ResetVersion = firmwareUpgradeInfo.ResetVersion,
                Optional = firmwareUpgradeInfo.Optional,
            };

            return firmware;
        }

        /// <summary>
        /// Maps the comparison outcome to an operation status. FirmwareIsNewer always gives
        /// Success. DeviceFirmwareIsNewer and FirmwareDowngradeNotAllowed (equal versions) give
        /// FirmwareVersionIsHigher when upgradeConflictedDevices is false and Success when it is
        /// true. Every other outcome, including the two exception cases, gives InvalidFirmware.
        /// </summary>
        private OperationStatusInfo ValidateDevicePackage(FirmwareUpgradeModel device, Firmware firmware, bool upgradeConflictedDevices)
        {
            // Stays InvalidFirmware whenever no comparison runs, for example a non-JALROVIK brand
            // or a model mismatch. That ends in OperationStatusInfo.InvalidFirmware.
            FirmwareComparisonStatus compareResult = FirmwareComparisonStatus.InvalidFirmware;
            try
            {
                // The brand is compared after ToUpper, so its letter case does not matter. The
                // match check also returns the device's current version through the out parameter.
                if (device.BrandName.ToUpper() == "JALROVIK" &&
                    this.accessDeviceFwuService.IsDeviceMatchesWithFirmware(device, firmware, out var deviceVersion))
                {
                    string firmwareVersion = firmware.Version;

                    // For the exact category "Fax:Fax", both two-part versions are adjusted before
                    // comparing, and only the firmware side can change.
                    if (firmware.Category.Equals("Fax:Fax"))
                    {
                        GenerateDeviceVersionForDualFax(ref deviceVersion, ref firmwareVersion);
                    }

                    // Comparison is skipped when the package version ends with a non-empty
                    // ResetVersion, which leaves InvalidFirmware. For example, Version "V2_RST"
                    // with ResetVersion "_RST" is skipped.
                    if (string.IsNullOrEmpty(firmware.ResetVersion) || !firmware.Version.EndsWith(firmware.ResetVersion))
                    {
                        // A zero result means the versions are equal, a positive one means the
                        // device is newer, and a negative one means the package is newer. A null
                        // device version is compared as an empty string.
                        var compareFirmwareVersionResult = this.accessDeviceFwuService.CompareFirmwareVersion(firmware.CompLogic,
                        deviceVersion ?? string.Empty, firmwareVersion);
                        if (compareFirmwareVersionResult == 0)
                        {
                            // Device Version is already up to date
                            compareResult = FirmwareComparisonStatus.FirmwareDowngradeNotAllowed;
                        }
                        else if (compareFirmwareVersionResult > 0)
                        {
                            compareResult = FirmwareComparisonStatus.DeviceFirmwareIsNewer;
                        }
                        else
                        {
                            compareResult = FirmwareComparisonStatus.FirmwareIsNewer;
                        }
                    }
                }
            }
            catch (ConnectException ex)
            {
                compareResult = FirmwareComparisonStatus.UpdateNotNecessary;
                log.LogError($"Device {device.DeviceId} firmware validation failed. Status: {compareResult}", ex);
            }
            catch (Exception ex)
            {
                // Any other exception sets InvalidDevicePackage, which also ends as
                // InvalidFirmware. This includes a Substring failure in
                // GenerateDeviceVersionForDualFax.
                compareResult = FirmwareComparisonStatus.InvalidDevicePackage;
                log.LogError($"Device {device.DeviceId} firmware validation failed. Status: {compareResult}", ex);
            }

            // This check runs before the general one below, so a newer or equal device version is
            // reported as FirmwareVersionIsHigher rather than InvalidFirmware.
            if (!upgradeConflictedDevices)
            {
                if (compareResult == FirmwareComparisonStatus.DeviceFirmwareIsNewer || compareResult == FirmwareComparisonStatus.FirmwareDowngradeNotAllowed)
                {
                    log.LogDebug($"Device {device.DeviceId} firmware validation failed. Status: {compareResult}");
                    return OperationStatusInfo.FirmwareVersionIsHigher;
                }
            }

            // Only the three outcomes of an actual comparison pass this check.
            if (compareResult != FirmwareComparisonStatus.FirmwareIsNewer && compareResult != FirmwareComparisonStatus.DeviceFirmwareIsNewer &&
                compareResult != FirmwareComparisonStatus.FirmwareDowngradeNotAllowed)
            {
                log.LogDebug($"Device {device.DeviceId} firmware validation failed. Status: {compareResult}");
                return OperationStatusInfo.InvalidFirmware;
            }

            return OperationStatusInfo.Success;
        }

        /// <summary>
        /// Leaves both versions unchanged unless each splits on ':' into exactly two parts. If the
        /// first parts share their first five characters, the firmware version becomes its first
        /// part twice. If the second parts also match, the second part twice overrides that. For
        /// example, device "ABCDE1:KLMNO1" and firmware "ABCDE2:VWXYZ2" give a firmware version of
        /// "ABCDE2:ABCDE2".
        /// </summary>
        private static void GenerateDeviceVersionForDualFax(ref string deviceVersion, ref string firmwareVersion)
        {
            var deviceVersions = deviceVersion.Split(':');
            var firmwareVersions = firmwareVersion.Split(':');

            if (deviceVersions.Length != 2 || firmwareVersions.Length != 2)
            {
                return;
            }

            // Substring(0, 5) throws ArgumentOutOfRangeException when either part is shorter than
            // five characters.
            if (deviceVersions[0].Substring(0, 5).Equals(firmwareVersions[0].Substring(0, 5)))
            {
                firmwareVersion = firmwareVersions[0] + ":" + firmwareVersions[0];
            }

            if (deviceVersions[1].Substring(0, 5).Equals(firmwareVersions[1].Substring(0, 5)))
            {
                firmwareVersion = firmwareVersions[1] + ":" + firmwareVersions[1];
            }
        }

        /// <summary>
        /// Picks the server from the firmware type. The listed types and any type for which
        /// Firmware.IsUnknownType is true get an HTTP server with a file path and URL. The single
        /// TFTP type gets a URL and subnet but no file path, since the firmware path is not passed
        /// to it. Any other type gets ServerType.Unknown and no server.
        /// </summary>
        private ServerAgentInfo StartServer(string firmwareType, string firmwareFileInfoFullName, string deviceIp)
        {
            var isHttpServerType = firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE_PRN) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE_FAX) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE2) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_KIZUNA) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA) ||
                                    firmwareType.Equals(Firmware.FIRMWARE_TYPE_WISECORE4) ||
                                    Firmware.IsUnknownType(firmwareType);

            ServerAgentInfo serverAgentInfo = new ServerAgentInfo();

            if (isHttpServerType)
            {
                // The server is bound to the local address chosen by GetServerIPv4 for this
                // device.
                IHttpServerAgent httpSrv = HttpServerAgentFactory.GetHttpServerAgent();
                httpSrv.StartServer(new HttpServerBindingParams
                {
                    Address = GetServerIPv4(deviceIp),
                }, null);

                // The file path is resolved by the HTTP agent from the extracted firmware file
                // path.
                serverAgentInfo.FilePath = httpSrv.GetServerFilePath(firmwareFileInfoFullName);
                serverAgentInfo.ServerUrl = httpSrv.GetServerUrl();
                serverAgentInfo.ServerType = ServerType.Http;
            }
            else if (firmwareType.Equals(Firmware.FIRMWARE_TYPE_AQUARIUS))
            {
                ITftpServerAgent tftpSrv = TftpServerAgentFactory.GetTftpServerAgent();

                tftpSrv.StartServer(new TftpServerBindingParams
                {
                    Address = GetServerIPv4(deviceIp)
                }, null);

                serverAgentInfo.ServerUrl = tftpSrv.GetServerUrl();
                serverAgentInfo.ServerSubnet = tftpSrv.GetServerSubnet();
                serverAgentInfo.ServerType = ServerType.Tftp;
            }
            else
            {
                log.LogDebug($"Unknown server type for firmware type = {firmwareType}");

                serverAgentInfo.ServerType = ServerType.Unknown;
            }

            return serverAgentInfo;
        }

        /// <summary>
        /// Tries a local IPv4 address on the device's subnet first, then the first DNS-eligible
        /// IPv4 address on a non-loopback, non-tunnel interface, and returns "localhost" when
        /// neither is found.
        /// </summary>
        private string GetServerIPv4(string deviceIp)
        {
            var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            if (TryGetDeviceNetworkIPv4(networkInterfaces, deviceIp, out var serverIp))
            {
                return serverIp;
            }

            if (TryGetDnsEligibleIPv4(networkInterfaces, out serverIp))
            {
                return serverIp;
            }

            return "localhost";
        }

        /// <summary>
        /// Returns false at once when deviceIp does not parse or is not IPv4. Otherwise it returns
        /// the first IPv4 unicast address, in interface enumeration order, that
        /// IpHelper.IsInSameSubnet accepts with that address's own mask.
        /// </summary>
        private bool TryGetDeviceNetworkIPv4(IEnumerable<NetworkInterface> networkInterfaces, string deviceIp, out string serverIp)
        {
            if (IPAddress.TryParse(deviceIp, out var deviceIpAddress) && deviceIpAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                foreach (var networkInterface in networkInterfaces)
                {
                    // The device's own subnet may be the loopback one (a device on this machine).
                    if (networkInterface.Supports(NetworkInterfaceComponent.IPv4))
                    {
                        foreach (var unicastAddress in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork &&
                                IpHelper.IsInSameSubnet(deviceIpAddress, unicastAddress.Address,
                                unicastAddress.IPv4Mask))
                            {
                                serverIp = unicastAddress.Address.ToString();
                                return true;
                            }
                        }
                    }
                }
            }

            serverIp = null;
            return false;
        }

        /// <summary>
        /// The fallback when no local address shares the device's subnet. It takes the first IPv4
        /// unicast address marked DNS-eligible on an interface accepted by IsValidNetworkInterface.
        /// </summary>
        private bool TryGetDnsEligibleIPv4(IEnumerable<NetworkInterface> networkInterfaces, out string serverIp)
        {
            foreach (var networkInterface in networkInterfaces)
            {
                if (IsValidNetworkInterface(networkInterface))
                {
                    foreach (var unicastAddress in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork &&
                            unicastAddress.IsDnsEligible)
                        {
                            serverIp = unicastAddress.Address.ToString();
                            return true;
                        }
                    }
                }
            }
            serverIp = null;
            return false;
        }

        /// <summary>
        /// Accepts interfaces that support IPv4 and are neither loopback nor tunnel, so the
        /// fallback address is not a loopback address.
        /// </summary>
        private bool IsValidNetworkInterface(NetworkInterface networkInterface)
        {
            return networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                    networkInterface.Supports(NetworkInterfaceComponent.IPv4);
        }

        /// <summary>
        /// Only the text before the first ':' decides the type, so "Fax:Fax" maps to Fax. Null or
        /// empty input and any unmatched name give EmptyName. All comparisons are exact and
        /// case-sensitive, except the StartsWith check for "Color Table".
        /// </summary>
        private SubOperationType MapFirmwareType(string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return SubOperationType.EmptyName;
            }

            var subs = type.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            if (subs[0].Equals("OCR"))
            {
                return SubOperationType.OcrFirmware;
            }
            if (subs[0].Equals("ECM"))
            {
                return SubOperationType.FirmwareECM;
            }
            if (subs[0].Equals("Inner Finisher 300"))
            {
                return SubOperationType.InnerFinisher;
            }
            if (subs[0].Equals("Fax"))
            {
                return SubOperationType.Fax;
            }
            if (subs[0].Equals("Engine"))
            {
                return SubOperationType.EngineFirmware;
            }
            if (subs[0].Equals("Scanner"))
            {
                return SubOperationType.Scanner;
            }
            if (subs[0].Equals("Optional Cassette 2"))
            {
                return SubOperationType.OptionalCassette2;
            }
            if (subs[0].Equals("Optional Cassette 3"))
            {
                return SubOperationType.OptionalCassette3;
            }
            if (subs[0].Equals("Optional Cassette 4"))
            {
                return SubOperationType.OptionalCassette4;
            }
            if (subs[0].Equals("HighVolt"))
            {
                return SubOperationType.Highvolt;
            }
            if (subs[0].Equals("Mailbox"))
            {
                return SubOperationType.Mailbox;
            }
            if (subs[0].Equals("Finisher 1000"))
            {
                return SubOperationType.Finisher1000;
            }
            if (subs[0].Equals("Finisher 3000 Main"))
            {
                return SubOperationType.Finisher3000Main;
            }
            if (subs[0].Equals("Sleep CPU"))
            {
                return SubOperationType.SleepCPU;
            }
            if (subs[0].Equals("System"))
            {
                return SubOperationType.System;
            }
            if (subs[0].Equals("Browser"))
            {
                return SubOperationType.Browser;
            }
            if (subs[0].Equals("Dictionary"))
            {
                return SubOperationType.Directory;
            }
            if (subs[0].Equals("Motor"))
            {
                return SubOperationType.Motor;
            }
            if (subs[0].Equals("Optional Language"))
            {
                return SubOperationType.OptionalLanguage;
            }
            if (subs[0].Equals("Panel"))
            {
                return SubOperationType.Panel;
            }
            if (subs[0].Equals("Sub Panel"))
            {
                return SubOperationType.SubPanel;
            }
            // Any name starting with "Color Table" stops here. Exactly "Color Table 2" gives
            // PrinterColorTable2, and any other such name, for example "Color Table 1", gives
            // PrinterColorTable1.
            if (subs[0].StartsWith("Color Table"))
            {
                return !subs[0].Equals("Color Table 2") ? SubOperationType.PrinterColorTable1 : SubOperationType.PrinterColorTable2;
            }
            // Only the exact text "Printer Color Table" reaches this branch, and it yields
            // PrinterColorTable1.
            if (subs[0].Equals("Printer Color Table"))
            {
                return !subs[0].Equals("Printer Color Table 2") ? SubOperationType.PrinterColorTable1 : SubOperationType.PrinterColorTable2;
            }
            if (subs[0].Equals("Printer Color Table 1"))
            {
                return SubOperationType.PrinterColorTable1;
            }
            if (subs[0].Equals("Copy Color Table 2"))
            {
                return SubOperationType.CopyColorTable2;
            }
            if (subs[0].Equals("Copy Color Table 1"))
            {
                return SubOperationType.CopyColorTable1;
            }
            if (subs[0].Equals("Engine IO"))
            {
                return SubOperationType.EngineIO;
            }
            if (subs[0].Equals("Engine LSU"))
            {
                return SubOperationType.EngineLSU;
            }
            if (subs[0].Equals("Engine fuser"))
            {
                return SubOperationType.EngineFuser;
            }
            if (subs[0].Equals("Bridge Unit"))
            {
                return SubOperationType.BridgeUnit;
            }
            if (subs[0].Equals("Finisher 4000 Booklet"))
            {
                return SubOperationType.Finisher4000Booklet;
            }
            if (subs[0].Equals("Finisher 4000 Punch Unit"))
            {
                return SubOperationType.Finisher4000PunchUnit;
            }
            if (subs[0].Equals("PDF resource"))
            {
                return SubOperationType.PdfResource;
            }
            if (subs[0].Equals("Video CPU"))
            {
                return SubOperationType.VideoCPU;
            }
            if (subs[0].Equals("Product Line Platform"))
            {
                return SubOperationType.ProductLinePlatform;
            }
            if (subs[0].Equals("Extension Service Platform"))
            {
                return SubOperationType.ExtenstionServicePlatform;
            }
            if (subs[0].Equals("Web Page App"))
            {
                return SubOperationType.WebPageApp;
            }
            if (subs[0].Equals("Service Cooperation App"))
            {
                return SubOperationType.ServiceCooperationApp;
            }
            if (subs[0].Equals("Auth App"))
            {
                return SubOperationType.AuthApp;
            }
            if (subs[0].Equals("Fax App"))
            {
                return SubOperationType.FaxApp;
            }
            if (subs[0].Equals("Box App"))
            {
                return SubOperationType.BoxApp;
            }
            if (subs[0].Equals("Print App"))
            {
                return SubOperationType.PrintApp;
            }
            if (subs[0].Equals("Copy App"))
            {
                return SubOperationType.CopyApp;
            }
            if (subs[0].Equals("Maintenance App"))
            {
                return SubOperationType.MaintenanceApp;
            }
            if (subs[0].Equals("Common Basic App"))
            {
                return SubOperationType.CommonBasicApp;
            }
            if (subs[0].Equals("A4 side Paper Feeder"))
            {
                return SubOperationType.A4PaperFeeder;
            }
            if (subs[0].Equals("Feeder 3000"))
            {
                return SubOperationType.Feeder3000;
            }
            if (subs[0].Equals("Optional Cassette"))
            {
                return SubOperationType.OptionalCassette;
            }
            if (subs[0].Equals("Feeder 500 ex"))
            {
                return SubOperationType.Feeder;
            }
            if (subs[0].Equals("Multiside tray"))
            {
                return SubOperationType.MultiSideTray;
            }
            if (subs[0].Equals("Finisher 3000/4000 Main"))
            {
                return SubOperationType.Finisher3000_4000Main;
            }
            if (subs[0].Equals("DF Mailbox"))
            {
                return SubOperationType.DocumentFinisherMailbox;
            }
            if (subs[0].Equals("Document Processor"))
            {
                return SubOperationType.DocumentProcessor;
            }
            if (subs[0].Equals("Finisher 300 Inner"))
            {
                return SubOperationType.DocumentFinisherInner;
            }
            if (subs[0].Equals("Paper Feeder Common"))
            {
                return SubOperationType.DocumentFinisherMainCommon;
            }
            if (subs[0].Equals("Document Finisher"))
            {
                return SubOperationType.DocumentFinisher;
            }
            return SubOperationType.EmptyName;
        }

        /// <summary>
        /// Pairs each colon-separated category with the version at the same position, dropping
        /// empty pieces. It returns an empty list when either string is blank or the piece counts
        /// differ. For example, Category "Engine:Fax" with Version "1.0:2.0" gives ("Engine",
        /// "1.0") and ("Fax", "2.0").
        /// </summary>
        private List<SubOperationResult> GetSubOperationResults(Firmware firmware)
        {
            var list = new List<SubOperationResult>();
            if (string.IsNullOrWhiteSpace(firmware.Category) ||
                string.IsNullOrWhiteSpace(firmware.Version))
            {
                return list;
            }

            var typeSplitted = firmware.Category.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var versionSplitted = firmware.Version.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            if (typeSplitted.Length != versionSplitted.Length)
            {
                return list;
            }

            for (int i = 0; i < versionSplitted.Length; i++)
            {
                // The status for position i is taken from the firmware.Results entry whose key
                // Index equals i. With no such entry, the default pair has a null Value and the
                // status becomes Unknown.
                var result = firmware.Results.FirstOrDefault(x => x.Key.Index == i);

                list.Add(new SubOperationResult(typeSplitted[i], versionSplitted[i], result.Value?.Result ?? OperationStatusInfo.Unknown));
            }

            return list;
        }
    }
}
