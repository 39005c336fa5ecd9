/*
 * Names how data is sent: a transmission type from the enum, plus an optional port, left null when
 * none is given, and a path.
 */
using System;
using System.Runtime.Serialization;

using OBROVIK.Utility.DomainModel.TcpSendData.Enum;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "transmissionMethod")]
    public class TransmissionMethod
    {
        [DataMember(Name = "type")]
        public TransmissionType Type { get; set; }

        [DataMember(Name = "port")]
        public int? Port { get; set; }

        [DataMember(Name = "path")]
        public string Path { get; set; }
    }
}
