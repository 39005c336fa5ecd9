using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract
{
	/// <summary>
	/// Описывает концепцию получения свойств таблицы
	/// </summary>
	internal interface IGridPropertyExtractor
	{
		/// <summary>
		/// Выполняет получение свойств таблицы
		/// </summary>
		List<DeviceSettingsValues> Extract();
	}
}
