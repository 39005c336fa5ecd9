/*
 * Abstract base for a device setting. It holds a property description, restart and read-only
 * flags, and constraints, and it derives how the device must restart. Merging and conversion to a
 * UI entity are left to subclasses.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public abstract class DeviceSettingInfo : IMergeDeviceSettings<DeviceSettingInfo>
    {
        public DeviceSettingInfo(PropertyInfo propertyInfo,
                                 bool requiresRestart,
                                 bool readOnly = false,
                                 DeviceAdvancedConstraints constraints = null)
        {
            this.PropertyInfo = propertyInfo;
            this.RequiresRestart = requiresRestart;
            this.ReadOnly = readOnly;
            this.Constraints = constraints;
        }

        public PropertyInfo PropertyInfo { get; private set; }

        /// <summary>
        /// Unlike the other members, constraints can be replaced after construction through this
        /// public setter.
        /// </summary>
        public DeviceAdvancedConstraints Constraints { get; set; }

        public bool RequiresRestart { get; private set; }
        public bool ReadOnly { get; private set; }

        public DeviceSettingsRestartMode RestartMode
        {
            get
            {
                // With no restart needed the result is NONE; otherwise a SYSTEM api category gives
                // DEVICE and any other category gives NETWORK.
                if (!this.RequiresRestart)
                {
                    return DeviceSettingsRestartMode.NONE;
                }

                if (this.PropertyInfo.ApiCategory == DeviceSettingsCategory.SYSTEM)
                {
                    return DeviceSettingsRestartMode.DEVICE;
                }

                return DeviceSettingsRestartMode.NETWORK;
            }
        }

        public abstract DeviceSettingInfo Merge(DeviceSettingInfo target);

        public abstract IUISettingEntity ConvertToUI(int? uiOrderNumber = null);
    }
}
