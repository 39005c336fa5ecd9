/*
 * Pairs each DeviceToShow value with the controller's text for it, filling the base mapping so
 * reads find the enum by exact string match and writes find the string by enum value.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    /// <summary>
    /// Конвертирует строковые представления контроллера DeviceToShow в соответствующие им Enum значения и обратно
    /// </summary>
    public class DeviceToShowConverter : MessageBoardEnumConverter<DeviceToShow>
    {
        public DeviceToShowConverter()
        {
            Mapping.Clear();
            // Each enum value may be added only once, because Add throws on a repeated key.
            Mapping.Add(DeviceToShow.None, "Hide");
            Mapping.Add(DeviceToShow.OperationPanel, "Operation panel");
            Mapping.Add(DeviceToShow.OperationPanelAndWebServer, "Panel + Web Server");
            Mapping.Add(DeviceToShow.WebServer, "Embedded Web Server");
        }
    }
}
