/*
 * Title, body and id of a message board message to record in history; a new instance starts with
 * id -1.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "saveMessageBoardHistoryItem")]
    public class SaveMessageBoardHistoryItem
    {
        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }

        [DataMember(Name = "id")]
        public int Id { get; set; } = -1;
    }
}
