/*
 * Builds the media type grid, one row per default media name with its weight and duplex setting.
 * The names come from the MediaConfig vector, which must hold at least two entries: default names
 * first, custom names second. Weights and duplex values come from two further vectors of [name,
 * value] pairs and are matched to each name by lookup, not by position. Any missing vector makes
 * the whole grid null.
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
	internal class MediaTypeExtractor : BaseGridExtractor, IGridPropertyExtractor
	{
		internal MediaTypeExtractor(IDeviceController controller,
										DeviceSettingsUIConverter converter,
										Dictionary<int, PropertyMapEntry> propFromXml) :
										base(controller, converter, propFromXml)
		{ }

		protected override List<DeviceSettingsValues> ExtractValues()
		{
			var mediaTypeFromUD = controller.GetVectorValue((int)PaperParameters.MediaConfig, logger);
			if (mediaTypeFromUD == null || mediaTypeFromUD.Count < 2)
			{
				return null;
			}

			var mediaNamesDefault = mediaTypeFromUD[0] as ArrayList;
			var mediaNamesCustom = mediaTypeFromUD[1] as ArrayList;

			if (mediaNamesDefault == null && mediaNamesCustom == null)
			{
				return null;
			}

			var mediaWeight = controller.GetVectorValue((int)PaperParameters.MediaWeightValues, logger);
			if (mediaWeight == null)
			{
				return null;
			}

			try
			{
				// If the weight vector starts with an int, that element is removed so only pairs
				// remain. When the first element is not an int, or the vector is empty, the
				// exception is swallowed and the vector is used unchanged.
				var element = (int)mediaWeight[0];
				mediaWeight.RemoveAt(0);
			}
			catch { }

			var mediaDuplexValues = controller.GetVectorValue((int)PaperParameters.MediaDuplexType, logger);
			if (mediaDuplexValues == null)
			{
				return null;
			}

			var resultMediaTypes = GetMediaTypeValues(mediaNamesDefault, mediaWeight, mediaDuplexValues);

			return resultMediaTypes;
		}

		private List<DeviceSettingsValues> GetMediaTypeValues(ArrayList xmlNames,
															  ArrayList mediaWeight,
															  ArrayList mediaHasDuplex)
		{
			var resultMediaTypes = new List<DeviceSettingsValues>();

			// Each name must be a string. The foreach cast throws InvalidCastException on any
			// other element, and this method does not catch it.
			foreach (string name in xmlNames)
			{
				var weight = this.GetValueFromArrayByName(mediaWeight, name);
				var hasDuplex = this.GetValueFromArrayByName(mediaHasDuplex, name);

				var mediaName = ConvertToUi((int)PaperParameters.MediaConfig, name);
				var mediaWeightValue = ConvertToUi((int)PaperParameters.MediaWeightValues, weight);
				var mediaDuplexType = ConvertToUi((int)PaperParameters.MediaDuplexType, hasDuplex);

				// A name whose duplex value is missing, or does not convert to a non-empty string,
				// is logged and left out. A missing weight is still converted and kept.
				if (string.IsNullOrEmpty(mediaDuplexType))
				{
					logger.LogWarning("GetMediaTypeValues cannot convert MediaDuplexType=<{0}>, hasDuplex={1}",
						(int)PaperParameters.MediaDuplexType, hasDuplex);
					continue;

				}

				resultMediaTypes.Add(
					new DeviceSettingsValues()
					{
						{ (int)PaperParameters.MediaConfig,          mediaName},
						{ (int)PaperParameters.MediaWeightValues,    mediaWeightValue},
						{ (int)PaperParameters.MediaDuplexType,      mediaDuplexType}
					}
				);
			}

			return resultMediaTypes;
		}

		private object GetValueFromArrayByName(ArrayList mediaWeight, string xmlNames)
		{
			// Linear scan in which each item is a [name, value] list, and the first item whose
			// name equals the given one wins. For example, pairs [[Plain, 2], [Thick, 4]] with
			// name Thick return 4; an unknown name returns null.
			foreach (var item in mediaWeight)
			{
				var currentIetm = item as ArrayList;
				var name = currentIetm[0].ToString();

				if (name == xmlNames)
				{
					var value = currentIetm[1];
					return value;
				}
			}

			return null;
		}
	}
}
