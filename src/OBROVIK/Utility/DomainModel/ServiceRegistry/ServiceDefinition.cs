/*
 * Describes a registered service as a data contract: its name, a URI name, supported operation
 * types, expected events, its endpoint and master address. ToString gives a one-line summary of
 * the main fields.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    [DataContract]
    public class ServiceDefinition
    {
        [DataMember(Name = "serviceName")]
        public ServiceName ServiceName { get; set; }

        /// <summary>
        /// Unlike the other members, this serialized name starts with a capital U, so a payload
        /// must match that spelling.
        /// </summary>
        [DataMember(Name = "UriName")]
        public string UriName { get; set; }

        [DataMember(Name = "operationTypes")]
        public OperationType[] OperationTypes { get; set; }

        [DataMember(Name = "expectedEvents")]
        public ApplicationEventType[] ExpectedEvents { get; set; }

        [DataMember(Name = "serviceEndpoint")]
        public Uri ServiceEndpoint { get; set; }

        [DataMember(Name = "masterAddress")]
        public Uri MasterAddress { get; set; }

        /// <summary>
        /// UriName and ExpectedEvents are left out. OperationTypes is joined with commas, or shown
        /// as NULL when the array is null; two types A and B give "TasksCanHandle - A,B".
        /// </summary>
        public override string ToString()
        {
            var value = "ServiceType - {0}, TasksCanHandle - {1}, ServiceEndpoint - {2}, MasterAddress - {3}";

            return string.Format(value,
                                 ServiceName,
                                 OperationTypes != null ? string.Join(",", OperationTypes) : "NULL",
                                 ServiceEndpoint,
                                 MasterAddress);
        }
    }
}
