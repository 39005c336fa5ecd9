/*
 * History entry for a message board message: the saved title, body and id, plus the time it was
 * sent.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "messageBoardHistoryItem")]
    public class MessageBoardHistoryItem : SaveMessageBoardHistoryItem
    {
        [DataMember(Name = "sendTime")]
        public DateTime SendTime { get; set; }
    }
}
