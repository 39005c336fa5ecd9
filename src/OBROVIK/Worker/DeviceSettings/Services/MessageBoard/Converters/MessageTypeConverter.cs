using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    /// <summary>
    /// Конвертирует строковые представления контроллера MessageType в соответствующие им Enum значения и обратно
    /// </summary>
    public class MessageTypeConverter : MessageBoardEnumConverter<MessageType>
    {
        public MessageTypeConverter()
        {
            Mapping.Clear();
            // Values with no entry here throw when converted to controller text.
            Mapping.Add(MessageType.Alert, "Alert");
            Mapping.Add(MessageType.Normal, "Normal");
            Mapping.Add(MessageType.Prohibn, "Prohibition");
        }
    }
}
