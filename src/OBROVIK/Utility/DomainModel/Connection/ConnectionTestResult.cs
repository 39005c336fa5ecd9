/*
 * Carries the result of a connection test as a serializable data contract, pairing a status and
 * reason with description, connection string and suggestion text.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Connection
{
    [DataContract]
    public class ConnectionTestResult
    {
        [DataMember]
        public Status Status { get; set; }
        [DataMember]
        public Reason Reason { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
        [DataMember]
        public string Suggestion { get; set; }
    }
}
