/*
 * Declares the data contract for stored devices. Most members read or update one device by its
 * string id. Others work in batches over id collections, or are keyed by IP address or serial
 * number. The contract also covers soft deletion and restore of devices, listing devices for a
 * view (with an unpaged and a paged form), and several ways of changing a device's status. Many
 * members are overloads that differ only in taking one id or many, or in reporting extra results
 * through out parameters.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.RequestModels;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using System;
using System.Collections.Generic;
using System.Net;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.Device.OptionalFunctions;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceDataAccess
    {
        int GetDeviceCountWithPollingActivity();
        DeviceProperties GetDeviceProperties(string deviceId);
        DeviceTonerStatus GetDeviceTonerStatus(string deviceId);
        /// <summary>
        /// Resolves a list of IP addresses to device ids. When the caller omits
        /// includeDeletedDevices, it takes its default of false.
        /// </summary>
        IEnumerable<string> GetDeviceIds(List<string> ipAddresses, bool includeDeletedDevices = false);
        DeviceCapability GetDeviceCapabilities(string deviceId);
        DeviceBaseInfo GetDeviceBaseInfo(string deviceId);
        DeviceCounters GetDeviceCounters(string deviceId);
        DeviceCountersGateway GetDeviceCountersGateway(string deviceId);
        /// <summary>
        /// Takes a DataRange to bound the counter history; GetDeviceCountersTotalHistory below
        /// takes no range.
        /// </summary>
        List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range);
        List<DeviceCounters> GetDeviceCountersTotalHistory(string deviceId);
        IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId);
        DeviceFirmware GetDeviceFirmwares(string deviceId);
        /// <summary>
        /// Keyed by IP address instead of device id, unlike the UpdateDeviceStatus overloads
        /// further down.
        /// </summary>
        bool UpdateStatusByIpAddress(string ipAddress, DeviceStatus deviceStatus);
        bool UpdateDeviceDescription(string deviceId, string description);
        /// <summary>
        /// One of three connection-parameter updates: this one covers one device and returns a
        /// bool. The next covers many ids and returns nothing, so callers get no success value from
        /// it. The third, further down, takes an UpdateDeviceConnectionParams model.
        /// </summary>
        bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams);
        void UpdateDeviceConnectionParameters(IEnumerable<string> deviceIds, DeviceConnectionParams connectionParams);
        bool UpdateCredentials(string deviceId, string login, string pass);
        DeviceConnectionParams GetDeviceConnectionParams(string deviceId);
        bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags);
        bool IsDeviceExist(string deviceId);
        /// <summary>
        /// Overload of the single-id existence check that accepts a collection of ids and returns
        /// one bool for the whole set.
        /// </summary>
        bool IsDeviceExist(IEnumerable<string> deviceIds);
        void InsertOrUpdate(DeviceModel device);
        /// <summary>
        /// Same upsert as the void overload above, but it returns a bool and hands back an
        /// OperationStatusInfo through the out parameter.
        /// </summary>
        bool InsertOrUpdate(DeviceModel device, out OperationStatusInfo errorOperationResult);
        AuthenticateMode? GetDeviceAuthenticationMode(string deviceId);
        IEnumerable<string> GetDeviceIdsForView(ViewModel view);
        /// <summary>
        /// The caller supplies the IDbController to run the check on, instead of the method
        /// choosing one.
        /// </summary>
        bool IsDynamicViewContainsDevice(DynamicViewModel view, string deviceId, IDbController dbController);
        /// <summary>
        /// Unpaged listing that returns every matching row. The overload two lines down adds a
        /// GetDevicesRequest and a user language and returns a DevicePage instead.
        /// </summary>
        IEnumerable<DeviceRow> GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames);
        /// <summary>
        /// Lists soft-deleted devices with the chosen columns. Its paged overload follows the paged
        /// view listing.
        /// </summary>
        IEnumerable<DeviceRow> GetDeletedDevices(IEnumerable<string> dbColumnNames);
        DevicePage GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage);
        DevicePage GetDeletedDevices(IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage);
        Toners GetLastDeviceToners(string deviceId);
        List<Toners> GetTonerHistory(string deviceId, DataRange range);
        /// <summary>
        /// Second of three GetDeviceProperties overloads. The single-id form returns
        /// DeviceProperties. This one selects columns by name and returns PropertyRow items. The
        /// ColumnsTypes form returns DevicePropertyRow items.
        /// </summary>
        IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<string> propertyColumns);
        List<DeviceBaseInfoLight> GetDeviceBaseInfoLight(string[] deviceIds);
        IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedBaseInfo(IEnumerable<string> deviceIds);
        /// <summary>
        /// Parameterless form of the light base-info query; the overload above narrows it to an
        /// array of ids.
        /// </summary>
        List<DeviceBaseInfoLight> GetDeviceBaseInfoLight();
        IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId);
        IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds);
        IEnumerable<OptionalFunction> GetOptionalFunctions(string deviceId);
        IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds);
        int GetDeviceCount(ViewModel view);
        IEnumerable<ActivationInfo> GetOptionalFunctionsActivationInfo(IEnumerable<string> deviceIds, IEnumerable<OptionalFunctionType> types);
        void InsertOrUpdateOptionalFunctionsActivationInfo(string deviceId, List<ActivationInfo> model);
        IEnumerable<DevicePropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns);
        /// <summary>
        /// Works with RestoreDevicesById, GetDeletedDeviceIds and IsDeviceDeleted, which read or
        /// undo this deletion state.
        /// </summary>
        bool DeleteDevicesById(IEnumerable<string> deviceIds);
        void DeleteUnregisteredDevices();
        bool RestoreDevicesById(IEnumerable<string> deviceIds);
        List<string> GetDeletedDeviceIds();
        bool IsDeviceDeleted(string deviceId);
        List<DeviceMediaInput> GetDevicesMediaInputs(string deviceId);
        DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId);
        /// <summary>
        /// Looks up adaptor parameters by a single IP address string instead of a device id,
        /// despite the plural parameter name.
        /// </summary>
        DeviceAdaptorParams GetDeviceAdaptorParamsByDeviceIp(string ipAddresses);
        IEnumerable<ActivateApplicationInfo> GetHyPASActivationCache(IEnumerable<string> deviceIds, IEnumerable<string> applicationIds);
        bool InsertOrUpdateHyPASActivationCache(string deviceId, string applicationId, string activationKey, bool isOfficialLicenseType);
        int GetCountofDevices();
        bool IsGwDiscoveredDevicesLimitReached();
        /// <summary>
        /// Takes a task start time as the reference point for the count it returns.
        /// </summary>
        int GetPreviouslyDiscoveredDevicesCount(DateTime taskStartTime);
        IEnumerable<HyPASApplication> GetAllHyPASApplications();
        /// <summary>
        /// Simplest of three UpdateDeviceStatus overloads. Another also takes an old status, and a
        /// third returns the new and old statuses through out parameters along with an offline
        /// reason.
        /// </summary>
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status);
        bool UpdateDeviceAuthenticationMode(string deviceId, AuthenticateMode authenticateMode);
        IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds);
        List<DeviceFilterInfo> GetDeviceFilterInfo(IEnumerable<string> deviceIds);
        List<FullDeviceFilterInfo> GetFullDeviceFilterInfo(IEnumerable<string> deviceIds);
        DeviceFilterInfo GetDeviceFilterInfo(string deviceId);
        /// <summary>
        /// Maps device ids to serial numbers; SelectDeviceIds below maps the other way, from serial
        /// numbers to device ids.
        /// </summary>
        Dictionary<string, string> SelectSerialNumbers(IEnumerable<string> deviceIds);
        Dictionary<string, string> SelectDeviceIds(IEnumerable<string> serialNumbers);
        void UpdateDeviceManagementStatus(string deviceId, bool status);
        DeviceConsumables GetCurrentDeviceConsumables(string deviceId);
        TonersGateway GetLatestTonersGateway(string deviceId);
        bool UpdateDeviceConnectionParams(string deviceId, UpdateDeviceConnectionParams connectionParams);
        DeviceInfo GetDeviceInfo(string deviceId);
        IEnumerable<DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses);
        IEnumerable<string> GetDeviceDiscoveredAfterTime(IEnumerable<string> deviceIds, DateTime discoveredOn);
        IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo();
        bool DevicesExists();
        IEnumerable<DeviceRow> GetDevicesColumns(IEnumerable<string> devices, IEnumerable<string> dbColumnNames);
        bool IsUpgrading(string deviceId);
        bool IsConfiguring(string deviceId);
        IEnumerable<string> GetLocalAgentIds(IEnumerable<string> deviceIds);
        IReadOnlyCollection<string> GetImportedDeviceIds();
        bool IsJalrovikDevice(string deviceId);
        DeviceLifeCounters GetDeviceLifeCounters(string deviceId);
        /// <summary>
        /// One of six timestamp lookups, covering counters and consumables and their value-updated,
        /// posting and value-added times. Each returns a nullable DateTime, so callers must handle
        /// null.
        /// </summary>
        DateTime? GetLastCountersValueUpdatedOfCurrentDevice(string deviceId);
        DateTime? GetLastCountersPostingTimeOfCurrentDevice(string deviceId);
        DateTime? GetLastConsumablesValueUpdatedOfCurrentDevice(string deviceId);
        DateTime? GetLastConsumablesPostingTimeOfCurrentDevice(string deviceId);
        DateTime? GetLastConsumablesValueAddedOfCurrentDevice(string deviceId);
        DateTime? GetLastCountersValueAddedOfCurrentDevice(string deviceId);
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status, DeviceStatus oldDeviceStatus);
        bool UpdateDeviceDomainName(string deviceId, string domainName);
        bool UpdateDeviceIpAddress(string deviceId, IPAddress ipAddress);
        IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress);
        bool IsAllDevicesNotConnected(IEnumerable<string> deviceIds);
        IEnumerable<DeviceOfflineLog> SelectDeviceOfflineLog();
        /// <summary>
        /// The reason parameter defaults to OfflineReason.NORMALFLOW. Both statuses come back
        /// through out parameters together with the bool result.
        /// </summary>
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus newStatus, 
            out DeviceStatus oldStatus, OfflineReason reason = OfflineReason.NORMALFLOW);
        /// <summary>
        /// Returns connection parameters for all devices in one dictionary keyed by string.
        /// </summary>
        Dictionary<string, DeviceConnectionParams> GetAllDevicesConnectionParams();
    }
}
