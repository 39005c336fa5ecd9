/*
 * Turns the outcome of device-setting and message-board operations into an
 * OperationDetailedJSONResult holding one sub-operation per setting or board item.
 * ConvertFailedResult picks the path by operation type. For SetDeviceSettings it deserializes the
 * parameters and gives every mapped property the operation's overall StatusInfo. For
 * MessageBoardModify it builds create, edit, delete and panel entries through
 * GetMessageBoardResult. GetDetailedSetDeviceSettingsResult builds the same shape from a finished
 * result, taking each property's own reason where one exists. Properties come from the lazily
 * resolved property map, and names are localized through a key built from the property id.
 */
using System;
using OBROVIK.Worker.DeviceSettings.Services.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Worker.DeviceSettings.Services.Mste;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services
{
	/// <summary>
	/// Класс преобразовывает результат SetDeviceSettings в OperationDetailerJSONResult
	/// </summary>
	public class DetailedStatusResultConverter : IDetailedStatusResultConverter
	{
		#region Lazy

		/// <summary>
		/// локализатор
		/// </summary>
		private readonly Lazy<ILocalizer> lazyLocalizer = IoC.Instance().GetLazy<ILocalizer>();

		/// <summary>
		/// карта свойств
		/// </summary>
		private readonly Lazy<IPropertyMapManager> lazyPropertyMap = IoC.Instance().GetLazy<IPropertyMapManager>();

		#endregion Lazy

		/// <summary>
		/// Localization key for a setting name; for property id 12 the key is
		/// "LBL_DEVICE_SETTINGS_PROPERTY_12".
		/// </summary>
		private static readonly string settingStringTemplate = "LBL_DEVICE_SETTINGS_PROPERTY_{0}";

		/// <summary>
		/// Only these four UI categories are mapped. A property of any other category makes the
		/// indexer lookup in CreateSetDeviceSettingsSubOperation throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<DeviceSettingsUICategory, SubOperationType> detailedStatusCategoryConverter = new Dictionary<DeviceSettingsUICategory, SubOperationType>()
		{
			{ DeviceSettingsUICategory.Network,  SubOperationType.SetOptionInNetwork},
			{ DeviceSettingsUICategory.Management,  SubOperationType.SetOptionOnManagement},
			{ DeviceSettingsUICategory.WAN,  SubOperationType.SetOptionInWAN},
			{ DeviceSettingsUICategory.Advanced,  SubOperationType.SetAdvancedOptions},
		};

		private static readonly string logStringKey = "LogString";

		/// <summary>
		/// карта свойств
		/// </summary>
		private IPropertyMapManager propertyMap => lazyPropertyMap.Value;

		/// <summary>
		/// конвертировать данные операции Set в результат, сформированный для OperationDetailedJSONResult
		/// </summary>
		/// <param name="parameters">словарь доп. параметров</param>
		/// <param name="operationType">тип операции</param>
		public OperationExecutionResult ConvertFailedResult(OperationExecutionResult result, OperationType operationType, string parameters = null)
		{
			// Mutates the passed result and returns it. Operation types other than the two below
			// keep any existing output and only get an empty detailed result when none is set.
			switch (operationType)
			{
				case OperationType.SetDeviceSettings:
					return CreateFailedSetDeviceSettingsResult(result, parameters);

				case OperationType.MessageBoardModify:
					// A JSON "null" payload yields null params, which GetMessageBoardResult turns
					// into an empty sub-operation list.
					var modifyParams = JsonConvert.DeserializeObject<MessageBoardParams>(parameters);
					// Only an execution status of Done is reported as Done, and any other status
					// becomes Failed. Every board item shares the operation-level StatusInfo as
					// its reason.
					result.OperationOutputResult = GetMessageBoardResult(modifyParams, result.StatusInfo, result.Status == OperationExecutionStatus.Done ? OperationStatus.Done : OperationStatus.Failed);
					break;

				default:
					if (result.OperationOutputResult == null)
					{
						result.OperationOutputResult = new OperationDetailedJSONResult();
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// Получить результат операции
		/// </summary>
		/// <param name="result">Результат установки настроек</param>
		/// <returns>Результат операции</returns>
		public OperationDetailedJSONResult GetDetailedSetDeviceSettingsResult(OperationResultModel result)
		{
			// The whole result is serialized under the operation type's name, so the raw data
			// travels alongside the per-setting breakdown.
			var resultOperation = new OperationDetailedJSONResult
			{
				AdditionalParams = new Dictionary<string, string> { { OperationType.SetDeviceSettings.ToString(), JsonConvert.SerializeObject(result) } }
			};

			// The map includes advanced properties. Values whose id is absent from it are skipped
			// and produce no sub-operation.
			var properties = propertyMap.GetAllPropertiesWithAdvanced();
			List<SubOperationDetailedJSONResult> resultsList = new List<SubOperationDetailedJSONResult>();

			// сформирование результата для обычных UpdateSET-свойств АКЦ
			foreach (var pair in result.SetDeviceSettings.Values)
			{
				PropertyMapEntry map;
				var isFoundedMapItem = properties.TryGetValue(pair.Key, out map);
				if (!isFoundedMapItem)
				{
					continue;
				}

				OperationStatusInfo propertyReason;
				
				// A property with no recorded reason is reported as GeneralError, and so as
				// Failed.
				var isValueReasonFounded = result.Result.TryGetValue(pair.Key, out propertyReason);
				var operationResult = CreateSetDeviceSettingsSubOperation(map.UICategory, isValueReasonFounded ? propertyReason : OperationStatusInfo.GeneralError, pair);

				resultsList.Add(operationResult);
			}

			//сохранение результата для дополнительных настроек(панельки)
			if (result.SetDeviceSettings.AdditionalSettings != null && result.SetDeviceSettings.AdditionalSettings.Count > 0)
			{
				// Unlike regular values, additional settings are not filtered through the property
				// map and are always typed as advanced options.
				MsteValuesConverter mvc = new MsteValuesConverter();
				foreach (var oneSettings in result.SetDeviceSettings.AdditionalSettings)
				{
					OperationStatusInfo reason;
					// As with regular values, a missing reason falls back to GeneralError.
					var reasons = result.Result.TryGetValue(oneSettings.Key, out reason);
					if (!reasons)
					{
						reason = OperationStatusInfo.GeneralError;
					}

					SubOperationDetailedJSONResult operationResult = new SubOperationDetailedJSONResult()
					{
						Reason = reason,
						Result = reason == OperationStatusInfo.Success ? OperationStatus.Done : OperationStatus.Failed,
						Type = detailedStatusCategoryConverter[DeviceSettingsUICategory.Advanced],
						Name = lazyLocalizer.Value.Get().Localize(string.Format(settingStringTemplate, oneSettings.Key)),
						Value = mvc.GetValueIfSimplePropertyType(oneSettings.Value),
					};
						
					resultsList.Add(operationResult);
				}
			}

			// Regular values come first in the list, followed by additional settings, each in the
			// order its collection enumerates.
			resultOperation.SubOperation = resultsList;

			return resultOperation;
		}

		/// <summary>
		/// Формирует "понятный" результат операции MessageBoard
		/// </summary>
		/// <param name="modifyParams">параметры операции</param>
		public OperationDetailedJSONResult GetMessageBoardResult(MessageBoardParams modifyParams, OperationStatusInfo reason, OperationStatus status)
		{
			var subOperations = new List<SubOperationDetailedJSONResult>();

			// Null params produce a result with an empty sub-operation list rather than null.
			if (modifyParams != null)
			{
				subOperations.AddRange(GetItems(modifyParams.ModifiedMessageBoardItems, SubOperationType.MessageBoardModify, reason, status));
				subOperations.AddRange(GetItems(modifyParams.DeletedMessages, SubOperationType.MessageBoardDelete, reason, status));
				// Adds at most one panel entry, and only when MessageBoardEnabled has a value.
				subOperations.AddRange(GetPanelNote(modifyParams.MessageBoardEnabled, reason, status));
			}

			var result = new OperationDetailedJSONResult
			{
				SubOperation = subOperations
			};

			return result;
		}

		/// <summary>
		/// Получить список подопераций
		/// </summary>
		/// <param name="items">список элементов (изменных, удаленных)</param>
		/// <param name="type">тип операции (MessageBoardModify, MessageBoardDelete)</param>
		/// <param name="reason">причина статуса</param>
		/// <param name="status">статус</param>
		/// <returns>список подопераций</returns>
		private List<SubOperationDetailedJSONResult> GetItems(IEnumerable<MessageBoardModifiedItem> items, SubOperationType type, OperationStatusInfo reason, OperationStatus status)
		{
			var operations = new List<SubOperationDetailedJSONResult>();

			// A null collection yields an empty list, so the AddRange calls above never receive
			// null.
			if (items == null) return operations;

			foreach (var item in items)
			{
				// For the modify type, an Id of 0 marks a new item and becomes Create, while any
				// other Id becomes Edit. Any other type passed in becomes Delete. The item's
				// priority is reported as the value.
				operations.Add(new SubOperationDetailedJSONResult
				{
					Type = type == SubOperationType.MessageBoardModify
						? (item.Id == 0 ? SubOperationType.MessageBoardCreate : SubOperationType.MessageBoardEdit)
						: SubOperationType.MessageBoardDelete,
					Name = item.Title,
					Value = item.Priority.ToString(),
					Reason = reason,
					Result = status
				});
			}

			return operations;
		}

		/// <summary>
		/// Получить список подопераций для панели
		/// </summary>
		/// <param name="panelNoteEnable">включение/отключение панели</param>
		/// <param name="reason">причина статуса</param>
		/// <param name="status">статус</param>
		/// <returns>список подопераций для панели</returns>
		private List<SubOperationDetailedJSONResult> GetPanelNote(bool? panelNoteEnable, OperationStatusInfo reason, OperationStatus status)
		{
			var operations = new List<SubOperationDetailedJSONResult>();

			// A null flag means the panel setting was not part of the request, so no entry is
			// produced.
			if (panelNoteEnable == null) return operations;

			operations.Add(new SubOperationDetailedJSONResult
			{
				Type = SubOperationType.PanelNote,
				Name = panelNoteEnable == true ? "ON" : "Off",
				Reason = reason,
				Result = status
			});

			return operations;
		}

		/// <summary>
		/// создает OperationExecutionResult для "Аварийных" случаев
		/// </summary>
		private OperationExecutionResult CreateFailedSetDeviceSettingsResult(OperationExecutionResult operation,
			string parameters)
		{
			// Parameters hold a SetDeviceSettingsInformation payload. The original string, not a
			// re-serialization, is what gets stored in AdditionalParams below.
			var settings = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(parameters);

			// The chained assignment sets the output on the passed operation and keeps a local
			// reference to fill in the sub-operations.
			var resultOperation = operation.OperationOutputResult = new OperationDetailedJSONResult
			{
				AdditionalParams = new Dictionary<string, string> { { OperationType.SetDeviceSettings.ToString(), parameters } }
			};

			var properties = propertyMap.GetAllPropertiesWithAdvanced();
			List<SubOperationDetailedJSONResult> resultsList = new List<SubOperationDetailedJSONResult>();

			foreach (var pair in settings.Values)
			{
				PropertyMapEntry map;
				var isFoundedMapItem = properties.TryGetValue(pair.Key, out map);
				if (!isFoundedMapItem)
				{
					continue;
				}
				
				// No per-property outcomes exist on this path, so every mapped property gets the
				// operation's overall StatusInfo.
				var operationResult = CreateSetDeviceSettingsSubOperation(map.UICategory, operation.StatusInfo, pair);

				resultsList.Add(operationResult);
			}

			resultOperation.SubOperation = resultsList;

			return operation;
		}

		/// <summary>
		/// Создает SubOperation для "Аварийных" случаев
		/// </summary>
		/// <returns>элемент с информацией по настройке</returns>
		private SubOperationDetailedJSONResult CreateSetDeviceSettingsSubOperation(
			DeviceSettingsUICategory settingUiCategory, OperationStatusInfo status,
			KeyValuePair<int, object> deviceSetting)
		{
			var operationResult = new SubOperationDetailedJSONResult();

			operationResult.Reason = status;
			// Only Success maps to Done. For example, GeneralError becomes Failed.
			operationResult.Result = operationResult.Reason == OperationStatusInfo.Success
				? OperationStatus.Done
				: OperationStatus.Failed;

			// Throws if the property's category is missing from the converter dictionary.
			operationResult.Type = detailedStatusCategoryConverter[settingUiCategory];

			var localizer = lazyLocalizer.Value.Get();
			operationResult.Name = localizer.Localize(string.Format(settingStringTemplate, deviceSetting.Key));

			// A null value is rendered as the literal text "null" instead of an empty string.
			operationResult.Value = deviceSetting.Value == null ? "null" : deviceSetting.Value.ToString();

			return operationResult;
		}
	}
}
