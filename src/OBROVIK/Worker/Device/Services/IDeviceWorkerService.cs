/*
 * Declares a contract for reading and updating per-device data, and it extends
 * IWorkerServiceExtension. Every member takes a device id string as its first argument to pick the
 * device. Most update members report their outcome as a bool, while UpdateProtocolsConstraints and
 * AddTonerPeriodicDays return nothing and UpdateDeviceProperties returns an
 * OperationExecutionResult.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Device.Services
{
    /// <summary>
    /// Implementers must supply the IWorkerServiceExtension members as well as those declared here.
    /// </summary>
    public interface IDeviceWorkerService : IWorkerServiceExtension
    {
        #region Update device properties

        bool UpdateDeviceLocation(string deviceId, string location);
        bool UpdateGeneralDeviceProperties(string deviceId, GeneralDeviceExtractionProperties properties);
        bool UpdateDeviceToners(string deviceId, Toners toners);
        bool UpdateDeviceCounters(string deviceId, DeviceCounters counters);
        bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates);
        void UpdateProtocolsConstraints(string deviceId, AvailableProtocolsConstraints constraints);
        bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo alerts, DeviceStatus deviceStatus);
        /// <summary>
        /// Because both lists are out parameters, an implementation must assign each before
        /// returning, including when it returns false.
        /// </summary>
        bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo deviceAlertsInfo, DeviceStatus deviceStatus,
            out List<DeviceAlert> newActiveAlerts,out List<DeviceAlert> oldActiveAlerts);
        bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications);
        bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions);

        #endregion

        #region Device properties

        DeviceCounters GetDeviceCounters(string deviceId);
        GeneralDeviceExtractionProperties GetGeneralDeviceProperties(string deviceId);
        Toners GetLastDeviceToners(string deviceId);
        /// <summary>
        /// Unlike its neighbours, this returns an OperationExecutionResult instead of a plain bool.
        /// </summary>
        OperationExecutionResult UpdateDeviceProperties(string deviceId,
            SetDevicePropertiesRequest properties);
        /// <summary>
        /// Unlike the other update members, this receives an IDeviceController rather than a value
        /// to store.
        /// </summary>
        bool UpdateDeviceAuthenticationMode(string deviceId, IDeviceController controller);
        DeviceStatus GetDeviceStatus(string deviceId);
        /// <summary>
        /// Returns nothing, so callers get no success signal from this call.
        /// </summary>
        void AddTonerPeriodicDays(string deviceId, Toners toners);

        #endregion
    }
}
