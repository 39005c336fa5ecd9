/*
 * Reads a set of advanced device properties in one batched controller call and turns each answer
 * into a value for the UI, keyed by property id. Answers that have a converter registered in
 * PropertiesConverterService go straight through it. Every other answer is reduced to a single
 * plain value and passed, with the property's CommonPropertyInfo, to DeviceSettingsUIConverter.
 * Every answer key ends up in the result, holding null when the read failed, the answer was null
 * or processing threw.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;


using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters;
using System;
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
	public class DeviceAdvancedSettingsExtractor
	{
		private readonly Lazy<ILogger<DeviceAdvancedSettingsExtractor>> lazyLogger
			= IoC.Instance().GetLazy<ILogger<DeviceAdvancedSettingsExtractor>>();

		private ILogger<DeviceAdvancedSettingsExtractor> logger
		{ get { return this.lazyLogger.Value; } }

		/// <summary>
		/// Passed as the third argument to controller.GetProperties; no other code here reads it.
		/// </summary>
		private static readonly int parallelRequestsCount = 100;

		public DeviceSettingsValues GetAdvancedSettings
			(IDeviceController controller,
			 Dictionary<int, DeviceAdvancedSettingInfo> deviceAdvancedInfos)
		{
			var advancedSettings = new DeviceSettingsValues();
			var deviceSettingsUIConverter = new DeviceSettingsUIConverter();

			var propertiesIds = new HashSet<int>(deviceAdvancedInfos.Keys);

			var answers = controller.GetProperties(
				propertiesIds,
				this.logger,
				parallelRequestsCount);

			var converters = new PropertiesConverterService();

			foreach (var answer in answers)
			{
				try
				{
					var currentProperty = answer.Value;
					object extractedValue = null;

					if (currentProperty != null)
					{
						if (currentProperty.IsSuccess())
						{
							// A registered converter takes precedence, and continue skips the
							// generic reduction and the ConvertToUi call below.
							if (converters.ContainsConverter(answer.Key))
							{
								advancedSettings[answer.Key]
												= converters.GetValue(answer.Key, currentProperty);
								continue;
							}

							object value = currentProperty.getValue();

							// string is tested before IEnumerable because a string is itself
							// enumerable and would otherwise be cut down to its first character. A
							// value matching no branch leaves extractedValue null, and that null
							// is still handed to ConvertToUi.
							if (value is string || value is int)
							{
								extractedValue = value;
							}
							else if (value is Enum)
							{
								extractedValue = value.ToString();
							}
							else if (value is IEnumerable)
							{
								var enumer = (value as IEnumerable).GetEnumerator();

								if (enumer.MoveNext() && enumer.Current != null)
								{
									extractedValue = enumer.Current;
								}
							}

							// The indexer throws if the answer key is missing from
							// deviceAdvancedInfos, and the cast throws if PropertyInfo is not a
							// CommonPropertyInfo; both cases land in the catch, which stores null.
							var common = (CommonPropertyInfo)deviceAdvancedInfos[answer.Key].PropertyInfo;
							advancedSettings[answer.Key] =
											   deviceSettingsUIConverter
											   .ConvertToUi(answer.Key, common, extractedValue);
						}
						else
						{
							advancedSettings[answer.Key] = null;
						}
					}
					else
					{
						advancedSettings[answer.Key] = null;
					}
				}
				catch (Exception ex)
				{
					this.logger.LogError("GetAdvancedSettings(). Can't get advanced property - {0}. Exception - {1}",
							answer.Key,
							ex);

					advancedSettings[answer.Key] = null;
				}
			}

			return advancedSettings;
		}

	}
}
