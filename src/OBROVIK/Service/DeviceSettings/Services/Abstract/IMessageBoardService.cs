/*
 * Declares message board operations. They create a refresh task for one device, save history
 * items, read a device's settings and the full history, and build message board parameters from
 * modify parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace OBROVIK.Service.DeviceSettings.Services.Abstract
{
    public interface IMessageBoardService
    {
        Task<int> CreateRefreshMessageBoardTask(string deviceId, string createdByUserLogin);
        void UpdateHistoryMessages(IEnumerable<SaveMessageBoardHistoryItem> items);
        MessageBoardSettings GetMessageBoardSettings(string deviceId);
        IEnumerable<MessageBoardHistoryItem> GetHistoryMessages();
        OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoardParams GetMessageBoardParams(ModifyMessageBoardParams modifyParams);
    }
}
