using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
    /// <summary>
    /// Представляет интерфейс управлениями картой свойств
    /// </summary>
    public interface IPropertyMapManager
    {
        /// <summary>
        /// Возвращает все свойства карты
        /// </summary>
        List<PropertyMapEntry> GetAllProperties();

		/// <summary>
		/// Возвращает словарь всех свойств включая расширенные настйроки
		/// </summary>
		Dictionary<int, PropertyMapEntry> GetAllPropertiesWithAdvanced();

		/// <summary>
		/// Конвертирует UI-ное значение в значение МСТЕ*
		/// </summary>
		/// <param name="settingValue">Отображение UI-ного значения</param>
		object ConvertUiSettingValueToMsteValue(KeyValuePair<int, object> settingValue);

		/// <summary>
		/// Возвращает словарь свойств с общей информацией
		/// </summary>
		Dictionary<int, CommonPropertyInfo> GetGeneralCommonPropertyInfos();
        
		/// <summary>
		/// Returns common information for the advanced settings, keyed by property identifier like
		/// the general and basic sets.
		/// </summary>
		Dictionary<int, CommonPropertyInfo> GetAdvancedPropertyInfos();
		

		/// <summary>
		/// Возвращает словарь базовых свойств с общей информацией
		/// </summary>
		Dictionary<int, CommonPropertyInfo> GetBasicPropertiesInfos();
        
        
        /// <summary>
        /// Возвращает все свойства карты словарём
        /// </summary>
        Dictionary<int, PropertyMapEntry> GetAllPropertiesMap();

        /// <summary>
        /// Возвращает идентификаторы локализуемых свойств
        /// </summary>
        int[] GetAllLocalizableProperties();

    }
}
