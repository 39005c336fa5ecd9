/*
 * Reports whether an upload succeeded and the unique id of the stored file; the flag uses the wire
 * key succesful.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class UploadDataResponse
    {
        [DataMember(Name = "succesful")]
        public bool Sucessful { get; set; }

        [DataMember(Name = "uniqueFileId")]
        public string UniqueFileId { get; set; }
    }
}
