/*
 * Builds the UI-facing map of supported settings, keyed by integer id, from single settings and
 * grids, converting each through ConvertToUI. JSON serialization goes through
 * SupportedSettingsJsonConverter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
    [JsonConverter(typeof(SupportedSettingsJsonConverter))]
    public class SupportedSettingsModel : Dictionary<int, IUISettingEntity>
    {
        public SupportedSettingsModel() : base()
        { }

        public SupportedSettingsModel(Dictionary<int, DeviceSettingInfo> supportedProperties)
            : this(supportedProperties, new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>())
        { }

        /// <summary>
        /// A null sections list means no filtering; otherwise only settings and grids whose UI
        /// section is in the list are added.
        /// </summary>
        public SupportedSettingsModel(Dictionary<int, DeviceSettingInfo> supportedProperties,
                                      Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids,
                                      IReadOnlyList<DeviceSettingsUISection> sections = null)
        {
            // Order numbers count from 1 over included single settings only. With three settings
            // where the second is filtered out, the first gets 1 and the third gets 2. Grid cells
            // get no order number.
            int uiOrderNumber = 1;

            foreach (var prop in supportedProperties)
            {
                // do not include properties if sections have been filtered but the section of 
                // this proeprty is not in the filter criteria sections list
                if (sections == null || sections.Contains(prop.Value.PropertyInfo.UISection))
                {
                    this[prop.Key] = prop.Value.ConvertToUI(uiOrderNumber);
                    uiOrderNumber++; // increment ordererNumber only for properties which are actually added
                }
            }

            foreach (var grid in supportedGrids)
            {
                if (sections == null || sections.Contains(grid.Value.Common.UISection))
                {
                    var gridUIInfo = new UIGridInfo();
                    // Grid ids share the key space with setting ids, and the indexer replaces any
                    // setting already stored under the same number.
                    this[(int)grid.Key] = gridUIInfo;

                    foreach (var prop in grid.Value.Properties.Values)
                    {
                        // Cells are keyed by the setting's id as a string, and a non-null row
                        // count is stored under the key rowCount beside them.
                        gridUIInfo[prop.PropertyInfo.Id.ToString()] = prop.ConvertToUI();
                    }

                    if (grid.Value.RowCount != null)
                    {
                        gridUIInfo["rowCount"] = grid.Value.RowCount;
                    }
                }
            }
        }

        /// <summary>
        /// Advanced settings are converted without section filtering or order numbers.
        /// </summary>
        public SupportedSettingsModel(Dictionary<int, DeviceAdvancedSettingInfo> advancedSettingsInfo) : base()
        {
            foreach (var element in advancedSettingsInfo)
            {
                var uiElement = element.Value.ConvertToUI();
                this[element.Key] = uiElement;
            }
        }
    }
}
