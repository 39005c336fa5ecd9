/*
 * Parameters for changing a device's message board: whether to override all messages, an optional
 * enabled flag, the changed items, new order positions keyed by message id, and the message ids to
 * delete. The JSON name fullOverrideMessages differs from the property name
 * FullMessagesOverriding.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "modifyMessageBoardParams")]
    public class ModifyMessageBoardParams
    {
        [DataMember(Name = "fullOverrideMessages")]
        [Required]
        public bool FullMessagesOverriding { get; set; }

        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        [DataMember(Name = "modifiedMessageBoardItems")]
        public IEnumerable<MessageBoardModifiedItem> ModifiedMessageBoardItems { get; set; }

        /// <summary>
        /// Message board id and new priority (order position).
        /// </summary>
        [DataMember(Name = "newPriorityPosition")]
        public Dictionary<int, int> NewPriorityPosition { get; set; }

        /// <summary>
        /// Message board Ids for delete.
        /// </summary>
        [DataMember(Name = "deletedMessageBoardIds")]
        public HashSet<int> DeletedMessageBoardIds { get; set; }
    }
}
