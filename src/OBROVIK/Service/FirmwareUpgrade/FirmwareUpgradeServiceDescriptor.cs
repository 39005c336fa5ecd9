/*
 * Describes the firmware upgrade service to the base descriptor type by supplying its service
 * name, an empty operation set and its URI name.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Worker.FirmwareUpgrade;
using MicroService = OBROVIK.Utility.DomainModel.Service.ServiceName;

namespace OBROVIK.Service.FirmwareUpgrade
{
    public class FirmwareUpgradeServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => MicroService.FirmwareUpgradeService;

        /// <summary>
        /// Each read builds a new empty list, so the descriptor lists no operations.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new List<OperationType>()
        {
        };

        public override string UriName => "fwu-service";
    }
}
