/*
 * Describes data a client asks to send, given as a file name and id or as text, together with a
 * transmission method that holds the type, port and path.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "sendDataInfo")]
    public class TcpSendDataRequest
    {
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "transmissionMethod")]
        public TransmissionMethod TransmissionMethod { get; set; }
    }
}
