using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste.Abstract
{
    /// <summary>
    /// Converts device settings values to and from Mste files.
    /// </summary>
    public interface IMsteValuesConverter
    {
        /// <summary>
        /// Главный метод сериализации значений устройства в файл
        /// </summary>
        /// <param name="values">значения устройства</param>
        /// <returns>результат сериализации</returns>
        MsteFileResult Serialize(DeviceSettingsValues values);

        /// <summary>
        /// Главный метод десериализации файла
        /// </summary>
        /// <param name="stream">файл mste</param>
        /// <param name="type">тип файла Mste</param>
        /// <returns>результат десериализации</returns>
        DeviceSettingsValues Deserialize(Stream stream, MsteFileType type, out Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null);

        object GetPropertyValue(string element);

        object GetPropertyValue(XElement element);
    }
}
