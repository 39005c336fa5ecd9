/*
 * Holds whether the caller is local and a trace identifier string, serialized under camel-case
 * keys.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "sessionInfo")]
    public class SessionInfo
    {
        [DataMember(Name = "isLocalCaller")]
        public bool IsLocalCaller { get; set; }

        [DataMember(Name = "traceIdentifier")]
        public string TraceIdentifier { get; set; }
    }
}
