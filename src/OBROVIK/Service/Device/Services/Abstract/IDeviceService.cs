/*
 * Declares the device service contract. It covers single-device reads by device id (image,
 * properties, alerts, certificates, counters and their histories, connection parameters) and
 * updates that report their result as a bool. It also covers device lists selected by view id, by
 * explicit ids or with no filter, and creation methods that return a task of an id. Overloads
 * mostly differ only in taking one device id or a sequence, one operation type or a sequence, or a
 * view id in place of ids. Deprecated methods keep the older request types beside the current
 * ones.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.Deprecated;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Service;
using GetDevicesRequest = OBROVIK.Utility.DomainModel.DeviceList.RequestModels.GetDevicesRequest;
using GetDevicesWithSpecificColumnsRequest = OBROVIK.Utility.DomainModel.DeviceList.RequestModels.GetDevicesWithSpecificColumnsRequest;

namespace OBROVIK.Service.Device.Services.Abstract
{
    /// <summary>
    /// The device service the device routes (DeviceController) and the device settings routes call:
    /// stored device data, device lists of a view and the device tasks they queue.
    /// </summary>
    public interface IDeviceService
    {
        /// <summary>
        /// A FileStream holds an open file handle until it is disposed, so the caller owns the
        /// returned stream and must dispose it.
        /// </summary>
        FileStream GetDeviceImage(string deviceId);
        DeviceProperties GetDeviceProperties(string deviceId);
        List<DeviceAlertViewModel> GetDeviceAlerts(string deviceId);
        IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId);
        DeviceCounters GetDeviceCounters(string deviceId);
        /// <summary>
        /// The DataRange argument bounds the history; GetTonerHistory takes the same type.
        /// </summary>
        List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range);
        bool UpdateDeviceDescription(string deviceId, string description);
        bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams);
        DeviceConnectionParams GetDeviceConnectionParams(string deviceId);
        bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags);
        List<Toners> GetTonerHistory(string deviceId, DataRange range);
        Task<IEnumerable<DeviceRow>> GetDevices(int viewId);
        /// <summary>
        /// The two CreateDevicePropertiesTask overloads and the three polling overloads share a
        /// trailing parameters string that defaults to null when left out. Their result is a
        /// nullable int, so callers must handle a null value.
        /// </summary>
        Task<int?> CreateDevicePropertiesTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null);
        Task<int?> CreateDevicePropertiesTask(IEnumerable<string> deviceIds, string createdByUserLogin, OperationType operationType, string parameters = null);
        Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, OperationType operationType, string parameters = null);
        /// <summary>
        /// These polling overloads take a sequence of operation types where the one above takes a
        /// single one.
        /// </summary>
        Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null);
        Task<int?> CreateDevicePropertiesPollingTask(IEnumerable<string> deviceIds, string createdByUserLogin, IEnumerable<OperationType> operationTypes, string parameters = null);
        /// <summary>
        /// GetDevicesRequest and GetDevicesWithSpecificColumnsRequest here are the RequestModels
        /// types named by the using aliases. The aliases take precedence over the same names
        /// imported from the Deprecated namespace.
        /// </summary>
        Task<DevicePage> GetDevices(int viewId, GetDevicesRequest request, string userLanguage);
        Task<DevicePage> GetDevices(int viewId, GetDevicesWithSpecificColumnsRequest request, string userLanguage);
        /// <summary>
        /// Unlike the other page reads, deleted devices are not tied to a view and are returned
        /// synchronously.
        /// </summary>
        DevicePage GetDeletedDevices(GetDevicesRequest request, string userLanguage);
        /// <summary>
        /// This GetDevices overload returns property rows, not a page, for explicit device ids,
        /// limited to the given columns.
        /// </summary>
        IEnumerable<DevicePropertyRow> GetDevices(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns);
        Task<DevicePage> GetDevicesAllColumns(int viewId, GetDevicesRequest request, string userLanguage);
        IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<DevicePropertiesEnum> propertyNames);
        IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight(IEnumerable<string> deviceIds);
        /// <summary>
        /// The three GetDeviceBaseInfoLight overloads select devices by explicit ids, by view id
        /// (asynchronously) or with no argument.
        /// </summary>
        Task<IEnumerable<DeviceBaseInfoLight>> GetDeviceBaseInfoLight(int viewId);
        IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedInfoLight(IEnumerable<string> deviceIds, GroupType groupType);
        IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight();
        bool DeleteDevices(IEnumerable<string> deviceIds);
        bool RestoreDevices(IEnumerable<string> deviceIds);
        DeviceHomePage GetDeviceHomePage(string deviceId);
        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);
        DeviceConsumables GetCurrentDeviceConsumables(string deviceId);
        /// <summary>
        /// Unlike CreateDevicePropertiesTask, these two overloads return a non-nullable int; they
        /// take either a device id array or a view id.
        /// </summary>
        Task<int> CreateSetDevicePropertiesTask(string[] deviceIds, string createdByUserLogin, SetDevicePropertiesRequest properties);
        Task<int> CreateSetDevicePropertiesTask(int viewId, string createdByUserLogin, SetDevicePropertiesRequest properties);
        IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo();
        bool DevicesExists();
        Task<IEnumerable<string>> GetDeviceIdsForView(int viewId);
        /// <summary>
        /// The deprecated methods spell out the Deprecated namespace request types in full, since
        /// the unqualified names resolve to the RequestModels aliases.
        /// </summary>
        Task<DevicePage> GetDevicesDeprecated(int viewId, OBROVIK.Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage);
        Task<DevicePage> GetDevicesDeprecated(int viewId, OBROVIK.Utility.DomainModel.DeviceList.Deprecated.GetDevicesWithSpecificColumnsRequest request, string userLanguage);
        /// <summary>
        /// SearchDevicesDeprecated takes advanced search requests in place of the get requests,
        /// with and without a chosen column set.
        /// </summary>
        Task<DevicePage> SearchDevicesDeprecated(int viewId, AdvancedSearchRequest request, string userLanguage);
        Task<DevicePage> SearchDevicesDeprecated(int viewId, AdvancedSearchWithSpecificColumnsRequest request, string userLanguage);
        Task<DevicePage> GetDevicesAllColumnsDeprecated(int viewId, OBROVIK.Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage);
    }
}
