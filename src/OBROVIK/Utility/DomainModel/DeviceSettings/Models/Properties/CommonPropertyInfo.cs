/*
 * Describes one setting that sits in a grid. To the base property description it adds a grid id, a
 * unit type, password details, a limit on multiple values and the id of a supported-values list.
 * Two descriptions merge only when their grid ids match.
 */
using System;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class CommonPropertyInfo : PropertyInfo, IMergeDeviceSettings<CommonPropertyInfo>
    {
        /// <summary>
        /// Without its own support id, the setting is asked of the device under its id.
        /// </summary>
        public CommonPropertyInfo(int id, int supportedParametersId, DeviceSettingsGridId gridId, DeviceSettingsCategory apiCategory, int maxMultipleValues, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection, ConverterInfo converter, PasswordPropertyInfo passwordPropertyInfo, int? supportId, DeviceSettingsUnitType unitType)
            : base(id, supportId ?? id, apiCategory, uiCategory, uiSection, converter)
        {
            SupportedParametersId = supportedParametersId;
            GridId = gridId;
            MaxMultipleValues = maxMultipleValues;
            PasswordPropertyInfo = passwordPropertyInfo;
            UnitType = unitType;
        }

        /// <summary>
        /// A value above zero marks that a supported-values list exists for this setting.
        /// </summary>
        public int SupportedParametersId { get; private set; }

        public int MaxMultipleValues { get; private set; }
        public DeviceSettingsGridId GridId { get; private set; }
        public PasswordPropertyInfo PasswordPropertyInfo { get; private set; }

        public DeviceSettingsUnitType UnitType { get; private set; }

        /// <summary>
        /// For example, 0 or -1 gives false and 3 gives true; DeviceCommonSettingInfo.ConvertToUI
        /// builds its value list only when this is true.
        /// </summary>
        public bool SPContainsValuesList => SupportedParametersId > 0;

        public CommonPropertyInfo Merge(CommonPropertyInfo mergeElement)
        {
            // Merging across grids is refused with InvalidOperationException; otherwise the base
            // merge decides the result, and the as-cast yields null if that result is not a
            // CommonPropertyInfo.
            if (GridId != mergeElement.GridId)
            {
                throw new InvalidOperationException($"Can't merge settings. Grid ids are different. {GridId} and {mergeElement.GridId}");
            }

            return base.Merge(mergeElement) as CommonPropertyInfo;
        }
    }
}
