/*
 * Builds per-device descriptions of which settings a device model supports, with their allowed
 * values, grids and constraints. Device records are loaded in one batch and turned into
 * DeviceInformation objects. Each record is resolved to a controller adapter by model name, and
 * every property-map entry is then filtered against what that adapter reports. Common properties
 * become setting infos, and grid entries become grids of member settings. Device-specific rules
 * then trim the supported values, and constraints from the validator are attached to the results.
 * Advanced settings are built only on request, through the same adapter and the same constraint
 * attachment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo
{
    /// <summary>
    /// Implementation of <see cref="OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract.IDeviceSettingsDeviceInfoService"/>
    /// </summary>
    public class DeviceSettingsDeviceInfoService : IDeviceSettingsDeviceInfoService 
    {
        #region Private Fields

        private const int MediaNameSupportedByEnvelopFeederSP = 7184;
        private const int MediaNameSupportedByCassetteSP = 7185;
        private const int MediaNameSupportedByBulkFeederSP = 7186;
        /// <summary>
        /// Option texts used only for advanced property 5087: a device keeps just one of the two in
        /// its supported values.
        /// </summary>
        private const string appl = "Application";
        private const string applExt = "Application Extend";

        /// <summary>
        /// Turns a model name into the controller adapter that answers every support question for
        /// that model.
        /// </summary>
        private readonly IDeviceControllerAdapterFactory _deviceControllerAdapterFactory;

        // Fields lazyLogger, lazyValuesValidator, lazyDeviceDataAccess, lazyPropertyMap are resolved from IoC
        private readonly Lazy<ILogger<DeviceSettingsDeviceInfoService>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceSettingsDeviceInfoService>>();
        private readonly Lazy<IValuesValidator> lazyValuesValidator = IoC.Instance().GetLazy<IValuesValidator>();
        private readonly Lazy<IPropertyMapManager> lazyPropertyMap = IoC.Instance().GetLazy<IPropertyMapManager>();
        private readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IDeviceSettingsDataAccess> lazyDeviceSettingsDataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();

        #endregion Private Fields

        #region Private properties

        /// <summary>
        /// Each accessor forces its lazy dependency on first use, so the IoC lookup happens only
        /// when a method needs that service.
        /// </summary>
        private ILogger<DeviceSettingsDeviceInfoService> logger => lazyLogger.Value;
        private IValuesValidator valuesValidator => lazyValuesValidator.Value;
        private IPropertyMapManager propertyMap => lazyPropertyMap.Value;
        private IDeviceDataAccess deviceDataAccess => lazyDeviceDataAccess.Value;
        private IDeviceSettingsDataAccess deviceSettingsDataAccess => lazyDeviceSettingsDataAccess.Value;

        #endregion Private properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsDeviceInfoService"/> class.
        /// </summary>
        public DeviceSettingsDeviceInfoService()
        {
            // The factory is created here rather than resolved from IoC, so each service instance
            // owns its own factory.
            _deviceControllerAdapterFactory = new DeviceControllerAdapterFactory();
        }

        #endregion Constructors

        #region Public Methods and Operators

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="deviceId">
        /// The device id.
        /// </param>
        /// <param name="getAdvancedSettings">
        /// Flag which specify we need read advanced settings.
        /// default - false
        /// </param>
        /// <returns>
        /// Device settings object.<see cref="DeviceSettingsDeviceInfo"/>
        /// </returns>
        public DeviceSettingsDeviceInfo GetDeviceModelInfo(string deviceId, bool getAdvancedSettings = false)
        {
            // An empty list, for example when the device is a competitor model or no record is
            // found, yields null.
            List<DeviceSettingsDeviceInfo> settings = GetDeviceModelInfo(new[] { deviceId }, getAdvancedSettings);
            return settings.FirstOrDefault();
        }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="deviceIds">
        /// The device ids.
        /// </param>
        /// <param name="getAdvancedSettings">
        /// Flag which specify we need read advanced settings.
        /// default - false
        /// </param>
        /// <returns>
        /// Enumeration of the device settings objects <see cref="DeviceSettingsDeviceInfo"/>
        /// </returns>
        public List<DeviceSettingsDeviceInfo> GetDeviceModelInfo(string[] deviceIds, bool getAdvancedSettings = false)
        {
            List<DeviceSettingsPropertiesInformation> deviceSettingPropsInfo;
            // One data-access call covers all ids, and the result list is walked in the order that
            // call returns, not necessarily the order of deviceIds.
            deviceSettingPropsInfo = deviceSettingsDataAccess.GetDeviceInformation(deviceIds);
            var result = new List<DeviceSettingsDeviceInfo>();
            foreach (var deviceSettingsPropertiesInformation in deviceSettingPropsInfo)
            {
                // A base model name wins over the model name, so a variant is resolved with its
                // base model's adapter and tables.
                string modelName = deviceSettingsPropertiesInformation.BaseModelName ??
                                   deviceSettingsPropertiesInformation.ModelName;
                var device = new DeviceInformation
                    (deviceSettingsPropertiesInformation.DeviceId,
                     modelName,
                     deviceSettingsPropertiesInformation.FaxFirmware1,
                     deviceSettingsPropertiesInformation.FaxFirmware2,
                     deviceSettingsPropertiesInformation.ColorFirmware1,
                     deviceSettingsPropertiesInformation.ColorFirmware2,
                     deviceSettingsPropertiesInformation.IsScanExtensionActivated,
                     deviceSettingsPropertiesInformation.IsPdfSearchable,
                     deviceSettingsPropertiesInformation.IsWifiConnected);
                // The private overload returns null for competitor devices, which are skipped, so
                // the result can hold fewer entries than records.
                var propInfo = GetDeviceModelInfo(device, getAdvancedSettings);
                if (propInfo == null)
                {
                    continue;
                }
                result.Add(propInfo);
            }
            return result;
        }

        /// <summary>
        /// Gets the advanced settings information.
        /// </summary>
        /// <param name="deviceController">device controller.</param>
        /// <returns>
        /// Advanced settings information.
        /// </returns>
        public Dictionary<int, DeviceAdvancedSettingInfo> GetAdvancedSettingsInformation(IDeviceControllerAdapter deviceController)
        {
            // Advanced entries come from the property map, not from the device, so every advanced
            // property is listed whatever model is passed.
            Dictionary<int, CommonPropertyInfo> properties = propertyMap.GetAdvancedPropertyInfos();
            var advancedProperties = new Dictionary<int, DeviceAdvancedSettingInfo>();
            foreach (KeyValuePair<int, CommonPropertyInfo> pair in properties)
            {
                // Only map-converted properties get a supported-value list; for any other
                // converter supportedValues stays null.
                var mapConverter = pair.Value.Converter as MapConverter;
                List<string> supportedValues = null;
                if (mapConverter != null)
                {
                    // ToList makes a new list, so the removals below change only this device's
                    // copy and not the converter's values.
                    supportedValues = mapConverter.Values.Select(e => e.UIValue).ToList();
                    if (pair.Key == 5087)
                    {
                        string[] supportedParameters = GetSupportedParameters(deviceController, pair.Key);
                        // Example: if the device reports ["Application"] or nothing, "Application
                        // Extend" is removed; if it reports only ["Application Extend"],
                        // "Application" is removed instead.
                        if (supportedParameters == null || supportedParameters.Contains(appl))
                        {
                            supportedValues.Remove(applExt);
                        }
                        else
                        {
                            supportedValues.Remove(appl);
                        }
                    }
                }
                DeviceControllerPropertyInfo info = deviceController.GetProperty(pair.Value.Id);
                bool isReadOnly = false;
                // A property the controller does not report keeps isReadOnly false; otherwise the
                // flag comes from the ReadWrite bit of LogicType.
                if (info != null)
                {
                    isReadOnly = (info.LogicType & (int)DeviceSettingsPropertyType.ReadWrite) != 0;
                }
                // Constraints start empty and are filled afterwards by AddConstrains from the
                // validator's table.
                DeviceAdvancedConstraints constraints = null;                
                var deviceSettingInfo = new DeviceAdvancedSettingInfo(pair.Value, supportedValues, isReadOnly, constraints);
                // Keys come from a dictionary, so Add cannot meet a duplicate here.
                advancedProperties.Add(pair.Key, deviceSettingInfo);
            }
            Dictionary<int, DeviceAdvancedConstraints> advancedConstraints = valuesValidator.GetAdvancedConstraints();
            // Properties without an entry in the advanced constraints keep null constraints.
            AddConstrains(advancedProperties, advancedConstraints);
            return advancedProperties;
        }

        #endregion Public Methods and Operators

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="device">
        /// Parsed information about the device.
        /// </param>
        /// <param name="getAdvancedSettings">
        /// flag for read advanced settings
        /// default - false
        /// </param>
        /// <returns>
        /// Device information.
        /// </returns>
        private DeviceSettingsDeviceInfo GetDeviceModelInfo(DeviceInformation device, bool getAdvancedSettings = false)
        {
            // Every support question below goes to this adapter, chosen by the resolved model
            // name.
            IDeviceControllerAdapter deviceController = _deviceControllerAdapterFactory.GetDeviceController(device.ModelName);
            DeviceFunctionType functionType = deviceController.GetFunctionType();
            // Competitor devices get no settings at all, and the caller drops the null.
            if (functionType == DeviceFunctionType.Competitor)
            {
                logger.LogDebug("GetDeviceModelInfo. Device is competitor. Device id - {0}, Model Name - {1}", device.DeviceId, device.ModelName);
                return null;
            }
            // Each map entry is handled as a common property or as a grid; an entry that is
            // neither, or whose SupportId the controller does not report, adds nothing.
            List<PropertyMapEntry> allProperties = propertyMap.GetAllProperties();
            var deviceProperties = new Dictionary<int, DeviceCommonSettingInfo>();
            var deviceGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();
            foreach (PropertyMapEntry entry in allProperties)
            {
                DeviceControllerPropertyInfo propInfo = deviceController.GetProperty(entry.SupportId);
                if (propInfo == null)
                {
                    continue;
                }
                var commonProperty = entry as CommonPropertyInfo;
                var gridProperty = entry as CommonPropertyGridInfo;
                var readOnly = false;
                if (commonProperty != null)
                {
                    string[] supportedParameters = GetSupportedParameters(deviceController, commonProperty.SupportedParametersId);
                    // A null list drops the property only when it names a supported-parameters id;
                    // with id 0 or less the property is kept with null supported values.
                    if (supportedParameters == null && commonProperty.SupportedParametersId > 0)
                    {
                        continue;
                    }

                    #region Correct supported parameters

                    // Setting commonProperty to null in a case below drops the property for this
                    // device; cases may also rewrite supportedParameters.
                    switch (commonProperty.Id)
                    {
                        // Fax settings
                        case 5138:
                        case 5157:
                        case 5158:
                        case 6115:
                        case 20001:
                        case 20107:
                            {
                                if (!device.HasFaxFirmware())
                                {
                                    commonProperty = null;
                                }
                                break;
                            }
                        // Copy settings
                        case 6131:
                            {
                                // Passed by ref so the filtered array replaces the local one used
                                // in CreateDeviceProperty.
                                FixOriginalImageCopy(ref supportedParameters, device);
                                break;
                            }
                        // Scan settings
                        case 6112:
                            {
                                // Unlike the general check above, 6112 is dropped whenever the
                                // device gives no list, whatever its supported-parameters id.
                                if (supportedParameters == null)
                                {
                                    commonProperty = null;
                                }
                                else
                                {
                                    // Example: ["Auto", "On"] on a device without the scan
                                    // extension becomes ["On"].
                                    if (!device.IsScanExtensionActivated && supportedParameters.Contains("Auto"))
                                    {
                                        List<string> supported = supportedParameters.ToList();
                                        supported.Remove("Auto");
                                        supportedParameters = supported.ToArray();
                                    }
                                }

                                
                                break;
                            }
                        // DiskSettings settings
                        case 20101:
                        case 20102:
                        case 20103:
                        case 20104:
                            {
                                // These ids depend only on the searchable-PDF flag from the device
                                // record, not on what the controller reports.
                                if (!device.IsPdfSearchable)
                                {
                                    commonProperty = null;
                                }
                                break;
                            }
                    }

                    #endregion Correct supported parameters

                    if (commonProperty != null)
                    {
                        // The indexer is used, so if the map held the same id twice the later
                        // entry would replace the earlier one.
                        deviceProperties[commonProperty.Id] = CreateDeviceProperty(commonProperty, supportedParameters, propInfo, readOnly);
                    }
                }
                else if (gridProperty != null)
                {
                    // Stays null, meaning no row limit, unless a case below sets it.
                    int? maxRowCount = null;
                    var gridPropertiesValues = new Dictionary<int, DeviceCommonSettingInfo>();
                    foreach (CommonPropertyInfo item in gridProperty.Properties)
                    {
                        // Each grid member is checked on its own, so a grid can hold only part of
                        // its map members.
                        DeviceControllerPropertyInfo gridPropInfo = deviceController.GetProperty(item.SupportId);
                        if (gridPropInfo == null)
                        {
                            continue;
                        }
                        string[] supportedParameters = GetSupportedParameters(deviceController, item.SupportedParametersId);
                        #region Correct supported parameters
                        switch (item.Id)
                        {
                            case 10000006:
                                {
                                    // Support for this member is decided by controller property
                                    // 20202, not by its own SupportId; with fewer than two
                                    // supported values the member is dropped, and otherwise the
                                    // grid is limited to three rows.
                                    gridPropInfo = deviceController.GetProperty(20202);
                                    if (gridPropInfo != null)
                                    {
                                        if (supportedParameters != null && supportedParameters.Length > 1)
                                        {
                                            maxRowCount = 3;
                                        }
                                        else
                                        {
                                            gridPropInfo = null;
                                        }
                                    }
                                    break;
                                }
                            case 10000008:
                            case 10000009:
                            case 10000010:
                            case 10000011:
                            case 10000012:
                            case 10000013:
                            case 10000014:
                            case 10000015:
                                {
                                    // Each of these ids must be a key of _emailReportPropertyToSP
                                    // after the cast; the member stays only when the device's list
                                    // contains the mapped text, and its values are then replaced
                                    // with On/Off.
                                    if (supportedParameters == null || !supportedParameters.Contains(_emailReportPropertyToSP[(DeviceSettingsGridId)item.Id]))
                                    {
                                        gridPropInfo = null;
                                    }
                                    supportedParameters = _onOffParams;
                                    maxRowCount = 3;
                                    break;
                                }
                            case 5500:
                                {
                                    // Only when the device record has no id are the values cut to
                                    // those starting with "Custom", e.g. ["Custom 1", "Normal"]
                                    // becomes ["Custom 1"].
                                    if (supportedParameters != null && device.DeviceId == null)
                                    {
                                        supportedParameters = supportedParameters.Where(val => val.StartsWith("Custom")).ToArray();
                                    }
                                    break;
                                }
                            #endregion
                        }
                        if (gridPropInfo == null)
                        {
                            continue;
                        }
                        gridPropertiesValues[item.Id] = CreateDeviceProperty(item, supportedParameters, gridPropInfo);
                    }
                    // A grid whose members were all dropped is not listed at all.
                    if (gridPropertiesValues.Count == 0)
                    {
                        continue;
                    }
                    // The grid's integer id is cast to DeviceSettingsGridId to key the grid
                    // dictionary.
                    deviceGrids[(DeviceSettingsGridId)gridProperty.Id] = new DeviceModelGridInfo(gridProperty, gridPropertiesValues, maxRowCount);
                }
            }
            // Advanced settings stay null unless requested, which skips a second pass over the
            // property map.
            Dictionary<int, DeviceAdvancedSettingInfo> advancedSettings = null;
            if (getAdvancedSettings)
            {
                advancedSettings = GetAdvancedSettingsInformation(deviceController);
            }
            // Constraints are requested for the common property ids; grid members get one only
            // where the returned table happens to hold their id.
            Dictionary<int, DevicePropertyConstraints> propertyConstraints = valuesValidator.GetDeviceConstraints(deviceController, device.ModelName, deviceProperties.Keys);
            AddConstrains(deviceGrids, deviceProperties, propertyConstraints);

            // The model tables say nothing of restart: the info reports the restart each setting needs, and the worker
            // asks the device whether it supports a restart before it restarts it.
            return new DeviceSettingsDeviceInfo(device, deviceProperties.ToDictionary(pair => pair.Key, pair => (DeviceSettingInfo)pair.Value),
                deviceGrids, true, advancedSettings);
        }

        #region Constrains

        /// <summary>
        /// Applies one constraint table to the top-level properties and to the members of every
        /// grid, matching by property id.
        /// </summary>
        private void AddConstrains(Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> grids, Dictionary<int, DeviceCommonSettingInfo> properties,
            Dictionary<int, DevicePropertyConstraints> constraints)
        {
            AddConstrains(properties, constraints);
            foreach (KeyValuePair<DeviceSettingsGridId, DeviceModelGridInfo> pair in grids)
            {
                AddConstrains(pair.Value.Properties, constraints);
            }
        }

        /// <summary>
        /// Mutates the info objects in place; ids missing from the table keep whatever constraints
        /// they already had.
        /// </summary>
        private void AddConstrains(Dictionary<int, DeviceCommonSettingInfo> properties, Dictionary<int, DevicePropertyConstraints> constraints)
        {
            foreach (KeyValuePair<int, DeviceCommonSettingInfo> pair in properties)
            {
                DevicePropertyConstraints value;
                if (constraints.TryGetValue(pair.Key, out value))
                {
                    pair.Value.Constraints = value;
                }
            }
        }
        /// <summary>
        /// Same matching by id as the common overload, but for advanced infos and their own
        /// constraint type.
        /// </summary>
        private void AddConstrains(Dictionary<int, DeviceAdvancedSettingInfo> properties, Dictionary<int, DeviceAdvancedConstraints> constraints)
        {
            foreach (KeyValuePair<int, DeviceAdvancedSettingInfo> pair in properties)
            {
                DeviceAdvancedConstraints value;
                if (constraints.TryGetValue(pair.Key, out value))
                {
                    pair.Value.Constraints = value;
                }
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Removes every "[[STUB]]" entry from the adapter's list, e.g. ["A", "[[STUB]]", "B"]
        /// becomes ["A", "B"]; a null list is returned as null.
        /// </summary>
        private static string[] GetSupportedParameters(IDeviceControllerAdapter deviceController, int id)
        {
            var @params = deviceController.GetSupportedParameters(id);
            if (@params != null && @params.Contains("[[STUB]]"))
            {
                @params = @params.Where(val => val != "[[STUB]]").ToArray();
            }
            return @params;
        }

        /// <summary>
        /// The second argument is true when LogicType has the ReadWrite bit set.
        /// </summary>
        private static DeviceCommonSettingInfo CreateDeviceProperty(CommonPropertyInfo property, string[] supportedParameters,
            DeviceControllerPropertyInfo propInfo, bool readOnly = false)
        {
            // Read-only comes from the caller's flag or the controller's ReadOnly, but is forced
            // false for the ids in PropertiesGridsKeys.
            return new DeviceCommonSettingInfo(
                    property,
                    (propInfo.LogicType & (int)DeviceSettingsPropertyType.ReadWrite) != 0,
                    supportedParameters,
                    (readOnly || propInfo.ReadOnly) && !PropertiesGridsKeys.Contains(property.Id));
        }

        /// <summary>
        /// Without color firmware, "Custom 1" and "Custom 2" are removed, e.g. ["Auto", "Custom 1",
        /// "Custom 2"] becomes ["Auto"]; a null list is left null.
        /// </summary>
        private static void FixOriginalImageCopy(ref string[] supportedParameters, DeviceInformation device)
        {
            if (supportedParameters != null && !device.HasColorFirmware())
            {
                supportedParameters = supportedParameters.Where(val => val != "Custom 1" && val != "Custom 2").ToArray();
            }
        }

        #endregion Static Methods

        #region Private consts Fields
        // fix Supported Params for E-Mail Report settings
        private static readonly string[] _onOffParams = new[] { "On", "Off" };
        /// <summary>
        /// Maps each e-mail report grid member id to the text the device must list for that member
        /// to be kept.
        /// </summary>
        private static readonly Dictionary<DeviceSettingsGridId, string> _emailReportPropertyToSP = new Dictionary<DeviceSettingsGridId, string>
        {
            { DeviceSettingsGridId.AddPaper, "Add paper" },
            { DeviceSettingsGridId.LowToner, "Low toner" },
            { DeviceSettingsGridId.AddToner, "Add toner" },
            { DeviceSettingsGridId.CoverOpen, "Cover open" },
            { DeviceSettingsGridId.PaperJam, "Paper jam" },
            { DeviceSettingsGridId.OtherError, "All other errors" },
            { DeviceSettingsGridId.AlmostFullWasteToners, "Almost full waste toner box" },
            { DeviceSettingsGridId.FullWasteToners, "Full waste toner box" }
        };
        /// <summary>
        /// Grid ids compared against property ids in CreateDeviceProperty; properties with these
        /// ids are never reported read-only.
        /// </summary>
        private static readonly int[] PropertiesGridsKeys = new[] { (int)DeviceSettingsGridId.EnvelopFeeder, (int)DeviceSettingsGridId.CassetteSetting, (int)DeviceSettingsGridId.BulkFeeder };

        #endregion Private consts Fields
    }
}
