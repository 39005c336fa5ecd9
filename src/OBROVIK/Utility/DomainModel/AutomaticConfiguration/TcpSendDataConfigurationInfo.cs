/*
 * Wraps a TcpSendDataRequest as the TCP send-data step of automatic configuration.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration
{
    [DataContract(Name = "tcpSendDataConfigurationInfo")]
    public class TcpSendDataConfigurationInfo
    {
        [DataMember(Name = "tcpSendDataRequest")]
        public OBROVIK.Utility.DomainModel.TcpSendData.TcpSendDataRequest TcpSendDataRequest { get;set; }
    }
}
