/*
 * Message board step: a nullable enabled flag, so an absent value can be told apart from false,
 * plus the modified message board items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "messageBoardConfigurationInfo")]
    public class MessageBoardConfigurationInfo
    {
        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        [DataMember(Name = "messageBoardItems")]
        public IEnumerable<MessageBoardModifiedItem> MessageBoardItems { get; set; }
    }
}
