/*
 * A message board message as stored, adding its last update time to the editable fields.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "MessageBoardItem")]
    public class MessageBoardItem : MessageBoardModifiedItem
    {
        [DataMember(Name = "lastUpdate")]
        public DateTime LastUpdate { get; set; }
    }
}
