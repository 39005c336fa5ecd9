/*
 * Reads and writes device configuration settings, linking local validation, password protection,
 * the device controller and the settings store. Each collaborator sits in a Lazy field and is read
 * through a private property. SetDeviceSettings checks the incoming values and drops the ones that
 * fail. It unprotects passwords in the rest, converts them and any additional settings into an
 * id-to-object map and sends that map to the controller. Local skips and device results are
 * returned in one dictionary. The two read methods pull values off a device through an extractor,
 * protect passwords and store the result.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Constants;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Device.Filters.ExtenstionService;
using OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Mste;
using OBROVIK.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Communication;

namespace OBROVIK.Worker.DeviceSettings.Services
{
	/// <summary>
	/// Сервис для работы с настройками конфигурации устройств
	/// </summary>
	public class DeviceSettingsWorkerService : WorkerServiceExtension, IDeviceSettingsWorkerService
	{
		#region [.fields.]

		/// <summary>
		/// Each dependency follows the same pattern: a Lazy from the container, plus a property
		/// that returns its Value.
		/// </summary>
		private readonly Lazy<IDeviceSettingsDeviceInfoService> lazyDeviceSettingsInfo =
			IoC.Instance().GetLazy<IDeviceSettingsDeviceInfoService>();

		private IDeviceSettingsDeviceInfoService deviceSettingsInfo
		{
			get { return lazyDeviceSettingsInfo.Value; }
		}

		private readonly Lazy<IDeviceSettingsDataAccess> lazyDataAccess =
			IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();

		private IDeviceSettingsDataAccess dataAccess
		{
			get { return lazyDataAccess.Value; }
		}

		private readonly Lazy<ILogger<IDeviceSettingsWorkerService>> lazyLogger =
			IoC.Instance().GetLazy<ILogger<IDeviceSettingsWorkerService>>();

		private ILogger<IDeviceSettingsWorkerService> logger
		{
			get { return lazyLogger.Value; }
		}

		private readonly Lazy<IPropertyMapManager> lazyPropertyMap =
			IoC.Instance().GetLazy<IPropertyMapManager>();

		private IPropertyMapManager propertyMap
		{
			get { return lazyPropertyMap.Value; }
		}

		private readonly Lazy<IValuesValidator> lazyValuesValidator =
			IoC.Instance().GetLazy<IValuesValidator>();

		private IValuesValidator valuesValidator
		{
			get { return lazyValuesValidator.Value; }
		}

		private readonly Lazy<ISetDeviceSettingsResultConverter>
			lazySetResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();

		private ISetDeviceSettingsResultConverter setResultConverter
		{
			get { return lazySetResultConverter.Value; }
		}

		private readonly Lazy<IDeviceSettingsPasswordProtectorService>
			lazyPasswordService = IoC.Instance().GetLazy<IDeviceSettingsPasswordProtectorService>();

		/// <summary>
		/// Unlike the other dependency properties this one is protected, so derived classes can use
		/// the password service too.
		/// </summary>
		protected IDeviceSettingsPasswordProtectorService passwordService
		{
			get { return lazyPasswordService.Value; }
		}

		#endregion

		#region [.public methods.]

		public DeviceSettingsDeviceInfo GetConstrains(string deviceId)
		{
			// Passes true as the second argument, while the other model-info lookups in this class
			// pass false.
			var info = deviceSettingsInfo.GetDeviceModelInfo(deviceId, true);
			return info;
		}

		public IEnumerable<RestartTypeResult> GetRestartType(IEnumerable<string> deviceIds, IEnumerable<int> ids)
		{
			var res = new List<RestartTypeResult>();
			foreach (var deviceId in deviceIds)
			{
				var info = deviceSettingsInfo.GetDeviceModelInfo(deviceId, false);
				// Devices without model info are left out, so the result can hold fewer entries
				// than deviceIds; the same ids list is applied to every device.
				if (info == null) continue;

				var restartType = info.GetRestartType(ids);
				var restartTypeResult = new RestartTypeResult(deviceId, restartType);
				res.Add(restartTypeResult);
			}

			return res;
		}

		public Dictionary<int, OperationStatusInfo> SetDeviceSettings(
			string deviceId,
			IDeviceController deviceController,
			DeviceSettingsDeviceInfo deviceSettingsInformation,
			SetDeviceSettingsInformation setParameters)
		{
			var settings = setParameters.Values;
			logger.LogDebug("SetDeviceSettings deviceId={0} start validate", deviceId);

			List<KeyValuePair<int, DeviceSettingError>> invalidElements;
			// invalidElements receives the setting ids that failed local checks, each paired with
			// its error.
			valuesValidator.Validate(settings, deviceSettingsInformation, out invalidElements);
			var setResults = new Dictionary<int, OperationStatusInfo>();

			var fixedSettings = new DeviceSettingsValues();
			foreach (var value in settings)
			{
				//Отбираем локальные настройки которые проверку не прошли
				var skippedInLocalValidation = invalidElements.Where(skipped => skipped.Key == value.Key);
				if (skippedInLocalValidation.Any())
				{
					setResults.Add(value.Key, OperationStatusInfo.SkippedByLocal);
					continue ;
				}

				fixedSettings.Add(value.Key, value.Value);
			}

			//Если нет настроек для отправки, возвращаются результаты локальной проверки
			if (!fixedSettings.Any())
			{
				return setResults;
			}

			//Расшифровка паролей
			passwordService.UnprotectDeviceSettingsPasswords(fixedSettings);

			//Создаем массив значений для отправки на устройство
			var deviceValues = this.CreateDeviceControllerSetValues(new[] { fixedSettings });

			//Добавляем расширенные настройки
			if (setParameters.AdditionalSettings != null && setParameters.AdditionalSettings.Count > 0)
			{
				// Additional settings are added with Dictionary.Add, so a key that already came
				// from the regular or grid-expanded values throws ArgumentException, which is not
				// caught in this method.
				var converter = new MsteValuesConverter();
				foreach (var advSettting in setParameters.AdditionalSettings)
				{
					deviceValues.Add(advSettting.Key, converter.GetPropertyValue(advSettting.Value));
				}
			}

			// The id list is taken after all additions, so the timeout branches cover every key
			// sent, including grid-expanded ids and additional settings.
			var ids = deviceValues.Keys.ToList();
			Dictionary<int, OperationStatusInfo> deviceResults;
			try
			{
				logger.LogDebug("SetDeviceSettings deviceId={0} start set", deviceId);

				var responce = deviceController.SetProperties(deviceValues);

				// The converter turns the raw controller response into a per-id status, using the
				// model info and the list of ids that were sent.
				deviceResults = setResultConverter.Convert(deviceSettingsInformation, ids, responce);
			}
			catch (DeviceControllerTimeoutException ex)
			{
				// Both timeout types mark every sent id as ConnectionTimeOut; any other exception
				// propagates to the caller.
				logger.LogError("SetDeviceSettings(). SNMP timeout exception. Device id - {0}. Error - {1}",
								deviceId, ex);
				deviceResults = ids.ToDictionary(a => a, b => OperationStatusInfo.ConnectionTimeOut);
			}
			catch (KmwsDeviceControllerTimeoutException ex)
			{
				logger.LogError("SetDeviceSettings(). WSDL timeout exception. Device id - {0}. Error - {1}",
								deviceId, ex);
				deviceResults = ids.ToDictionary(a => a, b => OperationStatusInfo.ConnectionTimeOut);
			}

			// Merging uses Add, so a device result whose id matches a locally skipped setting
			// would throw; normally those sets are disjoint because skipped ids are never sent.
			foreach (var res in deviceResults)
			{
				setResults.Add(res.Key, res.Value);
			}

			return setResults;
		}

		public void GetDeviceSettingsFromDevice(string deviceId, IDeviceController controller)
		{
			logger.LogDebug("GetDeviceSettingsFromDevice deviceId=<{0}>", deviceId);

			// Model info is looked up with false and passed to the extractor as returned, without
			// a null check here.
			var model = deviceSettingsInfo.GetDeviceModelInfo(deviceId, false);
			var extractor = new DeviceSettingsExtractor();

			var gettedSettings = extractor.GetDeviceSettingsFromDevice(controller, deviceId, model);

			// Passwords are protected before the values reach the store.
			passwordService.ProtectGettedSettings(gettedSettings);
			dataAccess.InsertSettings(deviceId, gettedSettings);
		}

		public void GetAdvancedSettingsFromDevice(string deviceId, IDeviceController controller)
		{
			logger.LogDebug("GetAdvancedSettingsFromDevice deviceId=<{0}>", deviceId);

			// The device's adaptor parameters supply the model name, which selects an adapter; the
			// adapter only describes which advanced settings exist, while the reads go through the
			// controller argument.
			var adaptorParams = this.deviceDataAccess.GetDeviceAdaptorParams(deviceId);

			IDeviceControllerAdapterFactory factory = new DeviceControllerAdapterFactory();
			IDeviceControllerAdapter deviceController = factory.GetDeviceController(adaptorParams.GetModelName());

			var settings = this.deviceSettingsInfo.GetAdvancedSettingsInformation(deviceController);

			var extractor = new DeviceAdvancedSettingsExtractor();
			var gettedSettings = extractor.GetAdvancedSettings(controller, settings);

			passwordService.ProtectGettedSettings(gettedSettings);
			dataAccess.InsertAdvancedSettings(deviceId, gettedSettings);
		}

		#endregion

		#region [.Private methods.]

		/// <summary>
		/// Сгенерировать список аргументов для отправки в DeviceController на основе значений из множества Dictionary
		/// </summary>
		/// <param name="deviceSettingsList"></param>
		/// <returns></returns>
		private Dictionary<int, object> CreateDeviceControllerSetValues(IEnumerable<DeviceSettingsValues> deviceSettingsList)
		{
			var deviceValues = new Dictionary<int, object>();
			foreach (var dSetting in deviceSettingsList)
			{
				foreach (var setting in dSetting)
				{
					// A string value is a plain UI value; anything else is treated as a grid value
					// that may expand into several device ids.
					var value = setting.Value as string;

					if (value == null)
					{
						var gridValues = GridSettersSelector.CreatePropertyGridValue(setting);
						// When grid conversion yields null, the error is logged and the raw object
						// is still sent under its own id.
						if (gridValues == null)
						{
							logger.LogError("Invalid grid setting value. Setting id - {0}. Value - {1}",
											setting.Key, setting.Value);
							deviceValues.Add(setting.Key, setting.Value);
							continue;
						}

						foreach (var d in gridValues)
						{
							// Expanded grid entries use Add, so two settings that expand to the
							// same id throw ArgumentException.
							deviceValues.Add(d.Key, d.Value);
						}
					}
					else
					{
						// The property map turns the UI string into the value form the controller
						// expects.
						var args = propertyMap.ConvertUiSettingValueToMsteValue(setting);

						deviceValues.Add(setting.Key, args);
					}
				}
			}

			return deviceValues;
		}

		#endregion
    }
}
