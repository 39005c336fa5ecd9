/*
 * Describes the polling manager as an application service by overriding the base descriptor's
 * name, operation list and URI name with fixed values.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Manager.Polling
{
    public class PollingManagerServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get
            {
                return OBROVIK.Utility.DomainModel.Service.ServiceName.PollingManager;
            }
        }

        public override IEnumerable<OperationType> Operations
        {
            get
            {
                // A new empty list is built on each read, so no operations are reported, and
                // changing a returned list does not affect later reads.
                return new List<OperationType>();
            }
        }

        public override string UriName
        {
            get
            {
                return "polling-manager";
            }
        }
    }
}
