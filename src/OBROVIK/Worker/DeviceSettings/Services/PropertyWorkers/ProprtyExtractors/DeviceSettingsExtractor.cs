/*
 * Builds a device's settings from two sources. Scalar properties listed in
 * deviceInfo.SupportedProperties are fetched in one GetProperties batch, and grid properties
 * listed in deviceInfo.SupportedGrids are each read by an extractor from
 * DeviceGridPropertiesExtractorFactory. Both paths share one DeviceSettingsUIConverter built for
 * the device's model name and the property map from PropertyMapManager, and both write into the
 * same DeviceSettingsValues. Simple properties are added first, then grids. A property or grid
 * that fails or yields nothing is left out rather than stored as null.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
	public class DeviceSettingsExtractor
	{
		private readonly Lazy<ILogger<DeviceSettingsExtractor>> lazyLogger
					= IoC.Instance().GetLazy<ILogger<DeviceSettingsExtractor>>();

		private ILogger<DeviceSettingsExtractor> logger
		{ get { return this.lazyLogger.Value; } }

		public DeviceSettingsValues GetDeviceSettingsFromDevice(
			IDeviceController controller,
			string deviceId,
			DeviceSettingsDeviceInfo deviceInfo)
		{
			var converter = new DeviceSettingsUIConverter(deviceInfo.Device.ModelName);
			this.logger.LogDebug(
								 string.Format("GetDeviceSettingsFromDevice deviceId=<{0}>",
											   deviceId));
			var resultProperties = new DeviceSettingsValues();

			var propMapManager = new PropertyMapManager();
			// The map is loaded once per call and passed to both extraction paths, so every
			// conversion uses the same map.
			var propFromXml = propMapManager.GetAllPropertiesMap();

			this.ExtractAndAddSimpleProperties(controller, resultProperties, converter, deviceInfo.SupportedProperties, propFromXml);
			this.ExtractAndAddGridProperties(controller, resultProperties, converter, deviceInfo.SupportedGrids, propFromXml);

			return resultProperties;
		}

		private void ExtractAndAddGridProperties(IDeviceController controller,
												 DeviceSettingsValues properties,
												 DeviceSettingsUIConverter converter,
												 Dictionary<DeviceSettingsGridId,
												 DeviceModelGridInfo> supportedGrids,
												 Dictionary<int, PropertyMapEntry> propFromXml)
		{
			var factory = new DeviceGridPropertiesExtractorFactory(controller, converter);
			foreach (var grid in supportedGrids)
			{
				var gridExtractor = factory.Get(grid.Key, propFromXml);
				// The factory returns null for grid ids it has no extractor for. Such grids, and
				// grids whose extraction yields null, are skipped without adding an entry.
				if (gridExtractor == null)
				{
					continue;
				}

				var extractedGridProp = gridExtractor.Extract();
				if (extractedGridProp == null)
				{
					continue;
				}

				properties.Add((int)grid.Key, extractedGridProp);
			}
		}

		private void ExtractAndAddSimpleProperties(IDeviceController controller,
												   DeviceSettingsValues resultProperties,
												   DeviceSettingsUIConverter converter,
												   Dictionary<int, DeviceSettingInfo> supportedProperties,
												   Dictionary<int, PropertyMapEntry> propFromXml)
		{
			var requestIds = new HashSet<int>(supportedProperties.Keys);
			var result = controller.GetProperties(requestIds, this.logger);
			foreach (var property in result)
			{
				// A failing property is logged and skipped, so the rest of the batch is still
				// added.
				try
				{
					ExtractAndAddProperty(resultProperties, converter, property, propFromXml);
				}
				catch (Exception ex)
				{
					this.logger.LogError("ExtractAndAddSimpleProperties property.Key=<{0}>, ex=<{1}>",
										 property.Key, ex);
				}
			}
		}

		private void ExtractAndAddProperty
			(DeviceSettingsValues resultProperties,
			 DeviceSettingsUIConverter converter,
			 KeyValuePair<int, RequestResult> propertyResult,
			 Dictionary<int, PropertyMapEntry> propFromXml)
		{
			// A null RequestResult would throw here, and the caller's catch logs it. A null value
			// only produces a warning, and nothing is added.
			object propertyValue = propertyResult.Value.getValue();
			if (propertyValue == null)
			{
				logger.LogWarning("AddAndExtractProperty value is null key=<{0}>",
								  propertyResult.Key);
				return;
			}

			object valueToAdd;

			// For property 6118 the value is expected to be an ArrayList, and only its first
			// element is kept. An empty list, or a value of any other type, leaves nothing to add.
			if (propertyResult.Key == 6118)
			{
				var values = propertyValue as ArrayList;
				if (values != null && values.Count > 0)
				{
					valueToAdd = values[0];
				}
				else
				{
					valueToAdd = null;
				}
			}
			else
			{
				valueToAdd = propertyValue;
			}

			if (valueToAdd != null)
			{
				var convertedValue = converter.ConvertToUi(propertyResult.Key, propFromXml, valueToAdd);
				resultProperties.Add(convertedValue, propertyResult.Key);
			}
		}
	}
}
