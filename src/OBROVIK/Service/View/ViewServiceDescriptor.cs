using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.View
{
    /// <summary>
    /// Describes the view service: folders and views of devices, and the export worker that
    /// ViewsController carries.
    /// </summary>
    public class ViewServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.ViewService;

        /// <summary>
        /// The operations the export worker takes; ViewServiceActivator registers the same set.
        /// </summary>
        public override IEnumerable<OperationType> Operations => ExportOperations;

        /// <summary>
        /// Must match the name passed to RegisterService in ViewServiceActivator and
        /// ViewRoutes.Type.
        /// </summary>
        public override string UriName => "view-service";

        internal static readonly OperationType[] ExportOperations =
        {
            OperationType.ExportView,
            OperationType.ExportDevices,
            OperationType.Reports
        };
    }
}
