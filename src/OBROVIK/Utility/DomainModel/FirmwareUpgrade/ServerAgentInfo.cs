/*
 * Describes a server agent by URL, file path, subnet and server type. Its data members serialize
 * under their property names.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract]
    public class ServerAgentInfo
    {
        [DataMember]
        public string ServerUrl { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public string ServerSubnet { get; set; }

        [DataMember]
        public ServerType ServerType { get; set; }
    }
}
