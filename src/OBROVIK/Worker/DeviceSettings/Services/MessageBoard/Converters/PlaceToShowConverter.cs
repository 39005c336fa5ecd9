using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Converters
{
    /// <summary>
    /// Конвертирует строковые представления контроллера PlaceToShow в соответствующие им Enum значения и обратно
    /// </summary>
    public class PlaceToShowConverter : MessageBoardEnumConverter<PlaceToShow>
    {
        public PlaceToShowConverter()
        {
            Mapping.Clear();
            // Unknown screen strings from the device read back as default(PlaceToShow).
            Mapping.Add(PlaceToShow.HomeScreenOnly, "Home screen");
            Mapping.Add(PlaceToShow.HomeScreenWithLogin, "Login screen + Home screen");
            Mapping.Add(PlaceToShow.LoginScreenOnly, "Login screen");
        }
    }
}
