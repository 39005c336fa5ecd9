/*
 * Describes the rule manager service that the controller's route attribute refers to. It gives the
 * service name, the route name "rule-service" that RuleActivator also registers, and an operation
 * list that is empty and newly created on each read.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule
{
    public class RuleManagerServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get
            {
                return ServiceName.RuleManager;
            }
        }

        public override IEnumerable<OperationType> Operations
        {
            get
            {
                return new List<OperationType>();
            }
        }

        public override string UriName
        {
            get
            {
                return "rule-service";
            }
        }
    }
}
