using System.Collections.Generic;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Worker.GatewayDeviceRegistration
{
    /// <summary>
    /// The gateway device registration worker: registering a device with the agent's remote server and posting its
    /// data there.
    /// </summary>
    public class GatewayDeviceRegistrationServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.GatewayDeviceRegistration;

        public override IEnumerable<OperationType> Operations => new[] { OperationType.DeviceRegistration, OperationType.DhFaceDataPush };

        public override string UriName => GatewayDeviceRegistrationRoutes.MainServiceRoute;
    }
}
