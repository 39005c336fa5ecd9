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
        /// <see cref="ApplicationServiceDescriptor.Operations" />
        /// </summary>
        public override IEnumerable<OperationType> Operations { get { return new HashSet<OperationType>() { OperationType.GET, OperationType.ADD, OperationType.UPDATE, OperationType.DELETE, OperationType.LOGIN, OperationType.PACKAGE_UPLOAD, OperationType.SCAN }; } }

        /// <summary>
        /// <see cref="ApplicationServiceDescriptor.UriName" />
        /// </summary>
        public override string UriName { get { return "device-service"; } }

        #endregion
    }
}
