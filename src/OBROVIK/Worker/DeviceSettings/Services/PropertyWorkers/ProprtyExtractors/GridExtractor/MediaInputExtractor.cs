/*
 * Builds the media input grid from three device vectors read side by side and aligned by index:
 * model names, paper sizes and media types. Row i combines element i of each vector, each
 * converted with its own property id. A missing vector, or vectors of different lengths, makes the
 * whole grid null; a length mismatch is also logged.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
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
	internal class MediaInputExtractor : BaseGridExtractor
	{
		internal MediaInputExtractor(IDeviceController controller,
									 DeviceSettingsUIConverter converter,
									 Dictionary<int, PropertyMapEntry> propFromXml) :
									 base(controller, converter, propFromXml)
		{ }

		protected override List<DeviceSettingsValues> ExtractValues()
		{
			ArrayList inputModelName = controller.GetVectorValue((int)DeviceConfiguration.ModelName, logger);
			ArrayList inputPaperSize = controller.GetVectorValue((int)DeviceConfiguration.Type, logger);
			ArrayList inputMediType = controller.GetVectorValue((int)DeviceConfiguration.Media, logger);

			if (inputModelName == null || inputPaperSize == null || inputMediType == null)
			{
				return null;
			}

			// The vectors are only usable as parallel columns, so any difference in length rejects
			// them all. For example, counts 3, 3 and 2 log a warning and return null instead of
			// building partial rows.
			if (inputModelName.Count != inputPaperSize.Count || inputModelName.Count != inputMediType.Count)
			{
				logger.LogWarning("ExtractMediInput incorrect count inputModelName={0}, inputPaperSize={1}, inputMediType={2}",
					inputModelName.Count,
					inputPaperSize.Count,
					inputMediType.Count);
				return null;
			}

			var resultMediaInput = new List<DeviceSettingsValues>();

			// If all three counts are zero, the result is an empty list, not null.
			for (var i = 0; i < inputModelName.Count; i++)
			{
				resultMediaInput.Add(
					new DeviceSettingsValues()
					{
						{ (int)DeviceConfiguration.ModelName, ConvertToUi((int)DeviceConfiguration.ModelName, inputModelName[i])  },
						{ (int)DeviceConfiguration.Type,      ConvertToUi((int)DeviceConfiguration.Type, inputPaperSize[i])      },
						{ (int)DeviceConfiguration.Media,     ConvertToUi((int)DeviceConfiguration.Media, inputMediType[i])      }
					}
				);
			}

			return resultMediaInput;
		}
	}
}
