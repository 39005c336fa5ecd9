/*
 * Message board state of a device: an optional enabled flag and the list of messages, with a text
 * form that includes every item.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard
{
    /// <summary>
    /// content of DeviceSetting.MessageBoard
    /// </summary>
    [DataContract(Name = "messageBoardSettings")]
    public class MessageBoardSettings
    {
        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        [DataMember(Name = "messageBoardItems")]
        public IEnumerable<MessageBoardItem> MessageBoardItems { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // AppendFormat adds no line break, while AppendLine ends each item with one; a null
            // flag is printed as "null".
            sb.AppendFormat("MessageBoardResult. Enabled - {0}", MessageBoardEnabled.HasValue ? MessageBoardEnabled.Value.ToString() : "null");

            if (MessageBoardItems != null)
            {
                foreach (var item in MessageBoardItems)
                {
                    sb.AppendLine(item.ToString());
                }
            }

            return sb.ToString();
        }
    }
}
