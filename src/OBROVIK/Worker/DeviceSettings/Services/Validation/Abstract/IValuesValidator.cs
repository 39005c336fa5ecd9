using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;

namespace OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract
{
	/// <summary>
	/// Представляет интерфейс валидации значений
	/// </summary>
	public interface IValuesValidator
	{
		/// <summary>
		/// Возвращает ограничения и РЭР для устройства
		/// </summary>
		Dictionary<int, DevicePropertyConstraints> GetDeviceConstraints(IDeviceControllerAdapter deviceController, string modelName, IEnumerable<int> supportedPropertyIds);


		/// <summary>
		/// Получает расширенные ограничения устройств
		/// </summary>
		/// <returns> Коллекция ограничений устройств</returns>
		Dictionary<int, DeviceAdvancedConstraints> GetAdvancedConstraints();

		/// <summary>
		/// Выполняет получениеограничений по идентификатору свойству
		/// </summary>
		/// <param name="propertyId">Идентификатор свойства</param>
		AdvancedConstraints GetPropertyConstraints(int propertyId);

		/// <summary>
		/// Валидирует значения УИ, возвращает признак валидации и список ошибок
		/// </summary>
		bool Validate(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceInfo, out List<KeyValuePair<int, DeviceSettingError>> errors);

		/// <summary>
		/// Выполняет валидацию свойства устройства
		/// </summary>
		/// <param name="uiValue">Валидируемое значение УИ</param>
		/// <param name="property">Параметр свойства</param>
		/// <param name="allValues">Весь набор параметров</param>
		/// <param name="error">Ошибка валидации</param>
		bool Validate(string uiValue, DeviceSettingInfo property, DeviceSettingsValues allValues, out DeviceSettingError error);
	}
}
