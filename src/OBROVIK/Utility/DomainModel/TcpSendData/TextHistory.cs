/*
 * Pairs an integer id with a text message, serialized under the keys id and message.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "textHistory")]
    public class TextHistory
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
