/*
 * Describes the device registration service to the service registry: its fixed service name, its
 * URI segment, and an operations list that is always empty.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Service.DeviceRegistration
{
    public class DeviceRegistrationServiceDescriptor : ApplicationServiceDescriptor
    {
        #region [ ApplicationServiceDescriptor Members ]
        public override ServiceName Name { get { return ServiceName.DeviceRegistrationService; } }
        /// <summary>
        /// A new empty list is built on every read.
        /// </summary>
        public override IEnumerable<OperationType> Operations { get { return new List<OperationType>(); } }
        public override string UriName { get { return "device-registration-service"; } }

        #endregion
    }
}
