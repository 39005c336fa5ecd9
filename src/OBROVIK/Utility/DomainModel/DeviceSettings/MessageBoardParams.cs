/*
 * Carries one message-board update: whether messages are overridden in full, an optional enable
 * flag, modified and deleted items, and new priority positions keyed by int.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace OBROVIK.Utility.DomainModel.DeviceSettings
{
	public class MessageBoardParams
	{
		public bool FullMessagesOverriding { get; set; }
		public bool? MessageBoardEnabled { get; set; }
		public IEnumerable<MessageBoardModifiedItem> ModifiedMessageBoardItems { get; set; }
		public Dictionary<int, int> NewPriorityPosition { get; set; }
		public HashSet<MessageBoardModifiedItem> DeletedMessages { get; set; }
	}
}
