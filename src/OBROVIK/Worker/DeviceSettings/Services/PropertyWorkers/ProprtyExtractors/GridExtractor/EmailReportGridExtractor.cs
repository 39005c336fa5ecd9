/*
 * Turns the device's report email configuration into grid rows, one row per ReportEmailSetting.
 * The whole collection is read through the single property at EMailSettings.ToAddress. Subject,
 * address and interval are stored as read, while each event flag is passed through ConvertToUi. A
 * read error, or a value that is not an IEnumerable<ReportEmailSetting>, produces an empty list
 * rather than null.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
	internal class EmailReportGridExtractor : BaseGridExtractor, IGridPropertyExtractor
	{
		internal EmailReportGridExtractor(IDeviceController controller,
										  DeviceSettingsUIConverter converter,
										  Dictionary<int, PropertyMapEntry> propFromXml) :
										  base(controller, converter, propFromXml)
		{ }

		protected override List<DeviceSettingsValues> ExtractValues()
		{
			var settings = GetSettings();

			var result = new List<DeviceSettingsValues>();

			if (settings == null)
			{
				return result;
			}
			foreach (var setting in settings)
			{
				result.Add(
					new DeviceSettingsValues()
					{
						{(int)EMailSettings.Subject, setting.Subject},
						{(int)EMailSettings.ToAddress, setting.RecipientEmailAddress},
						{(int)EMailSettings.Interval, setting.ScheduledReportInterval},
						{(int)DeviceSettingsGridId.AddPaper, ConvertToUi(10000008, setting.EventReportItems.AddPaper) },
						{(int)DeviceSettingsGridId.LowToner, ConvertToUi(10000009, setting.EventReportItems.LowToner) },
						{(int)DeviceSettingsGridId.AddToner, ConvertToUi(10000010, setting.EventReportItems.AddToner) },
						{(int)DeviceSettingsGridId.CoverOpen, ConvertToUi(10000011, setting.EventReportItems.CoverOpen) },
						{(int)DeviceSettingsGridId.PaperJam, ConvertToUi(10000012, setting.EventReportItems.PaperJam) },
						{(int)DeviceSettingsGridId.AllOtherErrors, ConvertToUi(10000013, setting.EventReportItems.AllOtherErrors) },
						{(int)DeviceSettingsGridId.WasteTonerBox1, ConvertToUi(10000014, setting.EventReportItems.AlmostFullWasteTonerBox) },
						{(int)DeviceSettingsGridId.WasteTonerBox2, ConvertToUi(10000015, setting.EventReportItems.FullWasteTonerBox) },
					}
				);
			}

			return result;
		}

		private IEnumerable<ReportEmailSetting> GetSettings()
		{
			var id = (int)EMailSettings.ToAddress;

			var valueRes = controller.GetProperty(id) as RequestResult;

			if (valueRes.isError())
			{
				logger.LogWarning("GetSettings error key=<{0}>, error string=<{1}>",
				   id, valueRes.ErrorString);
				return null;
			}

			var valueAll = valueRes.getValue();
			// The as cast yields null for any other value type, and ExtractValues turns that null
			// into an empty list.
			return valueAll as IEnumerable<ReportEmailSetting>;
		}
	}
}
