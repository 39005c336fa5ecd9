/*
 * Carries a set of service definitions to merge, and TryConvert copies each into a new
 * ServiceDefinition.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    [DataContract(Name = "mergeServiceRequest")]
    public class MergeServiceRequest
    {
        [DataMember(Name = "mergeServices")]
        public IEnumerable<ServiceDefinition> MergeServices { get; set; }

        
        /// <summary>
        /// Copies only ServiceName, OperationTypes, ServiceEndpoint and MasterAddress, so UriName
        /// and ExpectedEvents are null in the copies. The arrays and Uri objects are shared with
        /// the source. It returns true on every path, and a null MergeServices throws in the
        /// foreach.
        /// </summary>
        public bool TryConvert(out IEnumerable<ServiceDefinition> services)
        {
            services = new List<ServiceDefinition>();
            // Casts back to the concrete list so items can be added while the out parameter keeps
            // its IEnumerable type.
            var res = (List<ServiceDefinition>)services;
            
            foreach (var service in MergeServices)
            {
                var def = new ServiceDefinition
                {
                    ServiceName = service.ServiceName,
                    OperationTypes = service.OperationTypes,
                    ServiceEndpoint = service.ServiceEndpoint,
                    MasterAddress = service.MasterAddress
                };
                
                res.Add(def);
            }
            return true;
        }
    }
}
