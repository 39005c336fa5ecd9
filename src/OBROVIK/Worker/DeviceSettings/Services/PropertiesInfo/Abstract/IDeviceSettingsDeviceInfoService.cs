using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

using OBROVIK.AccessDevice.DeviceController;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
	/// <summary>
	/// Представляет сервис получения информации о возможностях устройства
	/// </summary>
	public interface IDeviceSettingsDeviceInfoService
	{
		/// <summary>
		/// Возвращает доступность свойств настройки устройства для модели устройства
		/// </summary>
		/// <param name="deviceId">Идентификатор устройства</param>
		/// <param name="getAdvancedSettings">Признак получения расширенных настроек</param>
		DeviceSettingsDeviceInfo GetDeviceModelInfo(string deviceId, bool getAdvancedSettings = false);

		/// <summary>
		/// Возвращает доступность свойств настройки устройства для моделей устройств
		/// </summary>
		/// <param name="deviceIds">Идентификаторы устройств</param>
		/// <param name="getAdvancedSettings">Признак получения расширенных настроек</param>
		/// <returns>Список доступных устройств</returns>
		List<DeviceSettingsDeviceInfo> GetDeviceModelInfo(string[] deviceIds, bool getAdvancedSettings = false);

		/// <summary>
		/// Возвращает список расширенных настроек устройств
		/// </summary>
		Dictionary<int, DeviceAdvancedSettingInfo> GetAdvancedSettingsInformation(IDeviceControllerAdapter deviceController);
	}
}
