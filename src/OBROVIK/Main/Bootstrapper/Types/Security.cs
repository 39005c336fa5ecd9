/*
 * Holds one serialized setting, the connection certificate string.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class Security
    {
        [DataMember]
        public string connectionCertificate { get; set; }
    }
}
