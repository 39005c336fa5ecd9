/*
 * Declares storage for message board data: per-device settings with an upsert and a select, a
 * history that can be read and replaced, and a lookup of items by int id. Using aliases shorten
 * the item list and history sequence types.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using System.Collections.Generic;
using MessageItems = System.Collections.Generic.List<OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardItem>;
using MessageHistory = System.Collections.Generic.IEnumerable<OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.MessageBoardHistoryItem>;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IMessageBoardDataAccess
    {    
        bool InsertOrUpdateMessageBoardSettings(string deviceId, MessageBoardSettings settings);

        MessageBoardSettings SelectMessageBoardSettings(string deviceId);

        /// <summary>
        /// Takes the same MessageHistory sequence type that GetMessageHistory returns.
        /// </summary>
        bool UpdateMessageHistory(MessageHistory items);

        MessageHistory GetMessageHistory();

        IEnumerable<MessageBoardItem> GetItems(IEnumerable<int> ids);
       
    }
}
