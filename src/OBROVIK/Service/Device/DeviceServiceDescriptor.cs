using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.Device
{
    /// <summary>
    /// <see cref="DeviceServiceDescriptor"/>
    /// </summary>
    public class DeviceServiceDescriptor : ApplicationServiceDescriptor
    {
        #region Overrides of ApplicationServiceDescriptor

        /// <summary>
        /// <see cref="ApplicationServiceDescriptor.Name" />
        /// </summary>
        public override ServiceName Name { get { return ServiceName.DeviceService; } }

        /// <summary>
        /// <see cref="ApplicationServiceDescriptor.Operations" />: the operations the device worker (DeviceWorkerController) runs
        /// </summary>
        public override IEnumerable<OperationType> Operations { get { return new HashSet<OperationType>() { OperationType.ExtractDeviceProperties, OperationType.PollingGeneralProperties, OperationType.ExtractTonerLevel, OperationType.PollingTonerLevel, OperationType.ExtractCounters, OperationType.PollingDeviceCounters, OperationType.ExtractDeviceAlerts, OperationType.PollingDeviceAlerts, OperationType.SetDeviceLocation, OperationType.ExtractDeviceCertificates, OperationType.UpdateAuthenticationMode, OperationType.UpdateDeviceStatus, OperationType.SetDeviceProperties }; } }

        /// <summary>
        /// <see cref="ApplicationServiceDescriptor.UriName" />
        /// </summary>
        public override string UriName { get { return "device-service"; } }

        #endregion
    }
}
