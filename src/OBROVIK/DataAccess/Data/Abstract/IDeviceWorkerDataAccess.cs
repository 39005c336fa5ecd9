/*
 * Declares the write side for data gathered from a device. Each member takes a device id and one
 * kind of payload, such as location, toners, firmware, option units, panel messages, media inputs,
 * certificates, applications, optional functions or consumables. Each write returns a bool. The
 * one read, GetDeviceLatestTotalPageCount, returns a nullable long, so callers must handle the
 * case where no value is returned.
 */
using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceWorkerDataAccess
    {
        bool UpdateDeviceLocation(string deviceId, string location);
        bool UpdateDeviceAssetNumber(string deviceId, string assetNumber);
        bool UpdateDeviceToners(string deviceId, Toners toners);
        bool UpdateTonersGateway(string deviceId, TonersGateway toners);
        bool UpdateGeneralDeviceProperties(string deviceId, GeneralDeviceExtractionProperties properties);
        bool UpdateDeviceFirmware(string deviceId, DeviceFirmware firmware);
        bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units);
        bool UpdateDevicePanelMessages(string deviceId, IEnumerable<string> panelMessages);
        bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs);
        bool InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapability deviceCapability);
        /// <summary>
        /// Overloaded for DeviceCounters and DeviceCountersGateway, so both counter models go
        /// through the same operation name.
        /// </summary>
        bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCounters counters);
        bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCountersGateway counters);
        /// <summary>
        /// Nullable return: a null result has to be handled separately from a count of zero.
        /// </summary>
        long? GetDeviceLatestTotalPageCount(string deviceId);
        bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates);
        bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications);
        bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions);
        bool UpdateGeneralConsumables(string deviceId, IEnumerable<GeneralConsumable> generalConsumable);
    }
}
