using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade
{
    /// <summary>
    /// Service that compares versions, checks device eligibility and drives upgrades, reporting
    /// progress through an event.
    /// </summary>
    public interface IFirmwareUpgradeService
    {
        /// <summary>
        /// Event fired when there are any progress updates in the FirmwareUpgradeService.
        /// </summary>
        event EventHandler<UpgradeEventArgs> OnUpgradeProgress;

        /// <summary>
        /// Indicates the current status of the upgradation in the Firmware Upgrade Service.
        /// </summary>
        bool UpgradeInProgress { get; }

        /// <summary>
        /// Compares the given firmware version specified in the header with the current version of the device.
        /// </summary>
        /// <param name="compLogic"></param>
        /// <param name="currentVersion"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        int CompareFirmwareVersion(string compLogic,string currentVersion, string firmwareVersion);

        /// <summary>
        /// Retrieves the information of a device that is given as IP Address in the implementing class.
        /// </summary>
        /// <exception cref="FirmwareController.FirmwareServiceException">Throws the FirmwareServiceException if the GET request from the device fails.</exception>
        /// <param name="firmware"></param>
        /// <param name="modelName"></param>
        /// <param name="snmpParams"></param>
        /// <returns></returns>
        string GetDeviceFirmwareVersion(Firmware firmware,string modelName, SnmpParams snmpParams);

        /// <summary>
        /// Checks if the Device Version falls within the mininum and maximum versions mentioned in the firmware.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="firmware"></param>
        /// <returns></returns>
        bool IsDeviceMatchesWithFirmware(FirmwareUpgradeModel device, Firmware firmware, out string deviceVersion, Utility.DomainModel.Device.DeviceFirmware deviceFirmware=null);

        /// <summary>
        /// Upgrades the firmware of the device with the given firmware image (file).
        /// </summary>
        /// <exception cref="FirmwareServiceException">throws FirmwareServiceException, in case if upgradation fails.</exception>
        /// <param name="device"></param>
        /// <param name="firmware"></param>
        /// <param name="serverAgentInfo"></param>
        /// <returns></returns>
        UpgradeResult UpgradeDevice(FirmwareUpgradeModel device, Firmware firmware, ServerAgentInfo serverAgentInfo);

        /// <summary>
        /// To get the Devices Firmware Info.
        /// </summary>
        /// <param name="deviceIds"> IP Address of the device</param>
        /// <param name="deviceServiceRoute"> Route of the device service </param> 
        /// <returns> The Firmware Upgrade Models, that Contains Device Id, Firmware Version and Firmware Type </returns>
        Task<IEnumerable<FirmwareUpgradeModel>> GetDevicesFirmwareInfo(IEnumerable<string> deviceIds,string deviceServiceRoute);
        
        /// <summary>
        /// Generation is determined from both the model name and the device address.
        /// </summary>
        DeviceGeneration GetDeviceGeneration(string modelName, string ip);
        /// <summary>
        /// Reads the version from the stored device firmware record instead of querying the device.
        /// </summary>
        string GetDeviceFirmwareVersionFromDb(Firmware firmware, Utility.DomainModel.Device.DeviceFirmware deviceFirmware);

        /// <summary>
        /// Looks up the prior version for the given category, type and optional part, using the
        /// previous firmware record.
        /// </summary>
        string GetPreviousVersion(string category, string version, string type, string optional, Utility.DomainModel.Device.DeviceFirmware previous);
    }
}
