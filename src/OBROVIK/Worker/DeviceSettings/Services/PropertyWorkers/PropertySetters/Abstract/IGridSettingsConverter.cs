using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract
{
	/// <summary>
	/// Описывает конвертер значений таблицы
	/// </summary>
	internal interface IGridSettingsConverter
	{
		/// <summary>
		/// Возвращает идентификатор свойства устройства
		/// </summary>
		DeviceSettingsGridId GridPropertyId { get; }

		/// <summary>
		/// Возвращает идентификаторы свойств из devctl.dll
		/// </summary>
		IEnumerable<int> DeviceControllerPropertyIds { get; }

		/// <summary>
		/// Конвертирует значения таблицы
		/// </summary>
		/// <param name="setting">Настройка таблицы самостоятельно устанавливающей свои значения</param>
		Dictionary<int, object> Convert(KeyValuePair<int, object> setting);
	}
}
