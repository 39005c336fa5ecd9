/*
 * Holds a complex setting's property description with a map of nested settings keyed by int, and
 * can turn it into a UI entry or merge it with a second complex setting of the same kind. Merge
 * builds a new instance from both sides; this instance's subproperty dictionary is copied rather
 * than changed.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// Setting made of nested subproperties, shown as one UI entry holding its own settings map.
    /// </summary>
    public class DeviceComplexSettingInfo : DeviceSettingInfo
    {
        public DeviceComplexSettingInfo(ComplexPropertyInfo propertyInfo,
                                        bool requiresRestart,
                                        Dictionary<int, DeviceSettingInfo> subproperties,
                                        bool readOnly = false) : base(propertyInfo, requiresRestart, readOnly)
        {
            this.Subproperties = subproperties;
        }

        public DeviceComplexSettingInfo(ComplexPropertyInfo propertyInfo,
                                        bool requiresRestart,
                                        Dictionary<int, DeviceSettingInfo> subproperties,
                                        DevicePropertyConstraints constraints,
                                        bool readOnly = false) : base(propertyInfo, requiresRestart, readOnly, constraints)
        {
            this.Subproperties = subproperties;
        }

        /// <summary>
        /// Null is allowed; Merge treats a null map as empty.
        /// </summary>
        public Dictionary<int, DeviceSettingInfo> Subproperties { get; set; }

        public override Values.IUISettingEntity ConvertToUI(int? uiOrderNumber = null)
        {
            // Subproperties are converted without sections or grids; their order numbers restart
            // at 1 within this entry.
            var subpropertiesUIInfo = new SupportedSettingsModel(this.Subproperties);

            // Without constraints the entry has no type.
            return new UiComplexPropertyInfo(this.Constraints?.Type, subpropertiesUIInfo, uiOrderNumber);
        }

        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
            // The target must be a DeviceComplexSettingInfo; any other type makes this null and
            // the next line fails on it.
            var mergedTarget = target as DeviceComplexSettingInfo;
            // The cast throws if the property merge does not return a ComplexPropertyInfo.
            var mergedProperties = (ComplexPropertyInfo)this.PropertyInfo.Merge(mergedTarget.PropertyInfo);
            var mergedIsRestartRequired = this.RequiresRestart | mergedTarget.RequiresRestart;
            // Unlike common settings, read-only here holds if either side is read-only.
            var mergedReadOnly = this.ReadOnly | mergedTarget.ReadOnly;

            // When this side has DevicePropertyConstraints they are merged with the other side's,
            // which may be null after the as-cast; otherwise the other side's constraints are
            // taken as they are, possibly null.
            DevicePropertyConstraints mergedConstraints = (this.Constraints is DevicePropertyConstraints thisPropertyConstraints)
                 ? thisPropertyConstraints.Merge(mergedTarget.Constraints as DevicePropertyConstraints)
                 : mergedTarget.Constraints as DevicePropertyConstraints;

            // Copying keeps this instance's own dictionary unchanged by the merge.
            var mergedSubproperties = this.Subproperties != null
                ? new Dictionary<int, DeviceSettingInfo>(this.Subproperties)
                : new Dictionary<int, DeviceSettingInfo>();
            if (mergedTarget.Subproperties != null)
            {
                foreach (var pair in mergedTarget.Subproperties)
                {
                    // On a shared key this side's entry wins and the two values are not merged:
                    // keys {1,2} and {2,3} give {1,2,3}, with key 2 taken from this side.
                    if (!mergedSubproperties.ContainsKey(pair.Key))
                    {
                        mergedSubproperties.Add(pair.Key, pair.Value);
                    }
                }
            }

            // The constraints overload is used so that the merged constraints are passed on
            // together with the read-only flag.
            var merged = new DeviceComplexSettingInfo(mergedProperties,
                                                      mergedIsRestartRequired,
                                                      mergedSubproperties,
                                                      mergedConstraints,
                                                      mergedReadOnly);

            return merged;
        }
    }
}
