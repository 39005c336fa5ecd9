/*
 * Incoming registration request that holds the endpoint as raw text. TryConvert validates it and
 * builds a ServiceDefinition paired with a master address supplied by the caller.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    [DataContract(Name = "serviceRequest")]
    public class ServiceRequest
    {
        [DataMember(Name = "serviceName")]
        public ServiceName ServiceName { get; set; }

        [DataMember(Name = "uriName")]
        public string UriName { get; set; }

        [DataMember(Name = "serviceEndpoint")]
        public string ServiceEndpoint { get; set; }

        [DataMember(Name = "operationTypes")]
        public OperationType[] OperationTypes { get; set; }

        [DataMember(Name = "expectedEvents")]
        public ApplicationEventType[] ExpectedEvents { get; set; }


        /// <summary>
        /// Returns false when masterAddress is null or ServiceEndpoint is not an absolute URI. The
        /// out value is never null, but after a false result it is empty or partly filled and
        /// should be discarded.
        /// </summary>
        public bool TryConvert(Uri masterAddress, out ServiceDefinition service)
        {
            // Assigned before any check because C# requires the out parameter to be set on every
            // return path.
            service = new ServiceDefinition();

            if (masterAddress == null)
            {
                return false;
            }

            service.ServiceName = ServiceName;
            service.MasterAddress = masterAddress;
            service.OperationTypes = OperationTypes;
            service.ExpectedEvents = ExpectedEvents;
            service.UriName = UriName;

            Uri endpoint;
            if (Uri.TryCreate(ServiceEndpoint, UriKind.Absolute, out endpoint))
            {
                service.ServiceEndpoint = endpoint;
            }
            else
            {
                return false;
            }

            return true;
        }

        
        public override string ToString()
        {
            return string.Format("Service: ServiceType - {0}. ServiceEndpoint - {1}", this.ServiceName,
                this.ServiceEndpoint);
        }
    }
}
