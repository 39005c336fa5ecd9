/*
 * Maps a grid id to the extractor that reads that grid. Each extractor gets the controller and
 * converter captured at construction, plus the property map passed in on each call. Ids without a
 * case log a warning and yield null, and DeviceSettingsExtractor treats that null as a grid to
 * skip.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;
using System;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
	internal class DeviceGridPropertiesExtractorFactory
	{
		protected readonly Lazy<ILogger<DeviceGridPropertiesExtractorFactory>>
			lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceGridPropertiesExtractorFactory>>();

		private ILogger<DeviceGridPropertiesExtractorFactory> logger
		{ get { return this.lazyLogger.Value; } }

		/// <summary>
		/// Every extractor created here shares this converter, so all grids convert with the same
		/// model-specific converter.
		/// </summary>
		private DeviceSettingsUIConverter converter;
		protected readonly IDeviceController controller;

		public DeviceGridPropertiesExtractorFactory(IDeviceController controller,
			                                        DeviceSettingsUIConverter converter)
		{
			this.controller = controller;
			this.converter = converter;
		}

		internal IGridPropertyExtractor Get(DeviceSettingsGridId id,
											Dictionary<int, PropertyMapEntry> propFromXml)
		{
			// Each call returns a new extractor instance; nothing is cached between calls.
			switch (id)
			{
				case DeviceSettingsGridId.MediaType:
					return new MediaTypeExtractor(this.controller, this.converter, propFromXml);
				case DeviceSettingsGridId.MediaInput:
					return new MediaInputExtractor(this.controller, this.converter, propFromXml);
				case DeviceSettingsGridId.EmailReport:
					return new EmailReportGridExtractor(this.controller, this.converter, propFromXml);
				case DeviceSettingsGridId.TrayGroup:
					return new TrayGroupGridExtractor(this.controller, this.converter, propFromXml);
				case DeviceSettingsGridId.WeeklyTimer:
					return new WeeklyTimerGridExtractor(this.controller, this.converter, propFromXml);
				case DeviceSettingsGridId.CassettesPaperConfirmation:
					return new CassettesPaperConfirmationGridExtractor(this.controller, this.converter, propFromXml);
				// DeviceSecurity falls through to default, so it gets no extractor and is never
				// read through this path.
				case DeviceSettingsGridId.DeviceSecurity:
				default:
					logger.LogWarning("ExtractProperties field has costume type (not string, int or FileName) " +
									  "parsing of the response should be added key=<{0}>",
									  id);
					return null;
			}
		}
	}
}
