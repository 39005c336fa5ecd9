/*
 * Request body naming, by its endpoint text, the service to remove from the registry.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    [DataContract(Name = "unregisterServiceRequest")]
    public class UnregisterServiceRequest
    {
        [DataMember(Name = "endpoint")]
        public string Endpoint { get; set; }
    }
}
