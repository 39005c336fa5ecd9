/*
 * Builds the rows of the cassettes-with-confirmation grid: the tray group rows produced by
 * TrayGroupGridExtractor.GetGroupsValues, followed by one extra row holding only property 5425. If
 * the tray group vector cannot be read, the whole grid is null. If property 5425 reads with an
 * error, the tray group rows are returned without the extra row.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
	/// <summary>
	/// Extractor for cassettes with confirmation screen
	/// </summary>
	class CassettesPaperConfirmationGridExtractor : BaseGridExtractor, IGridPropertyExtractor
	{
		internal CassettesPaperConfirmationGridExtractor(IDeviceController controller,
														 DeviceSettingsUIConverter converter,
														 Dictionary<int, PropertyMapEntry> propFromXml) :
														 base(controller, converter, propFromXml) { }

		protected override List<DeviceSettingsValues> ExtractValues()
		{
			ArrayList grTrayGroup =
				controller.GetVectorValue((int)DeviceSettingsGridId.TrayGroup, this.logger);

			if (grTrayGroup == null)
			{
				return null;
			}

			var resultTrayGroup = TrayGroupGridExtractor.GetGroupsValues(grTrayGroup, converter, propFromXml);

			// The result is cast to RequestResult, so a result of any other type throws
			// InvalidCastException here.
			var rrConfirm = (RequestResult)controller.GetProperty(5425);
			if (!rrConfirm.isError())
			{
				var value = rrConfirm.getValue();
				resultTrayGroup.Add(new DeviceSettingsValues()
				{
					{ 5425, ConvertToUi(5425, value) }
				});
			}

			return resultTrayGroup;
		}
	}
}
