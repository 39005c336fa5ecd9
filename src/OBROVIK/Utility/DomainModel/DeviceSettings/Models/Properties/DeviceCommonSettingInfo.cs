/*
 * Describes a regular device setting: its property description, restart and read-only flags,
 * supported values and optional property constraints. Merge builds a new instance from two
 * settings by merging property descriptions, flags, value lists and constraints. ConvertToUI
 * produces a UIPropertyInfo whose per-value list carries visibility, selection and a display
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceCommonSettingInfo : DeviceSettingInfo
    {
        /// <summary>
        /// This overload leaves Constraints null, which sends ConvertToUI down its no-constraints
        /// branch.
        /// </summary>
        public DeviceCommonSettingInfo(CommonPropertyInfo propertyInfo,
                                       bool requiresRestart,
                                       IReadOnlyList<string> supportedParameters,
                                       bool readOnly = false)
                                          : base(propertyInfo, requiresRestart, readOnly)
        {
            this.SupportedParameters = supportedParameters;
        }

        public DeviceCommonSettingInfo(CommonPropertyInfo propertyInfo,
                                       bool requiresRestart,
                                       IReadOnlyList<string> supportedParameters,
                                       DevicePropertyConstraints constraints,
                                       bool readOnly = false) : base(propertyInfo, requiresRestart, readOnly, constraints)
        {
            this.SupportedParameters = supportedParameters;
        }

        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
            // Precondition: target is a DeviceCommonSettingInfo, since its members are read below
            // without a null check.
            var mergedTarget = target as DeviceCommonSettingInfo;
            var mergedProperties = (CommonPropertyInfo)(this.PropertyInfo).Merge(mergedTarget.PropertyInfo);
            // A restart is needed if either side needs one, but the result is read-only only when
            // both sides are.
            var mergedIsRestartRequired = this.RequiresRestart | mergedTarget.RequiresRestart;
            var mergedReadOnly = this.ReadOnly & mergedTarget.ReadOnly;

            // For supported values, a null list on one side yields the other side's list. Two
            // lists are joined with duplicates removed and this side's values first.
            IReadOnlyList<string> mergedSupportedParameters = this.SupportedParameters ?? mergedTarget.SupportedParameters;
            if (this.SupportedParameters != null && mergedTarget.SupportedParameters != null)
            {
                mergedSupportedParameters = this.SupportedParameters.Concat(mergedTarget.SupportedParameters).Distinct().ToList().AsReadOnly();
            }

            // If this side has property constraints, they merge with the target's, which are null
            // when the target has none or only advanced ones. Otherwise the target's property
            // constraints, or null, are taken.
            DevicePropertyConstraints mergedConstraints = (this.Constraints is DevicePropertyConstraints thisPropertyConstraints)
                 ? thisPropertyConstraints.Merge(mergedTarget.Constraints as DevicePropertyConstraints)
                 : mergedTarget.Constraints as DevicePropertyConstraints;

            var merged = new DeviceCommonSettingInfo(mergedProperties,
                                                     mergedIsRestartRequired,
                                                     mergedSupportedParameters,
                                                     mergedConstraints,
                                                     mergedReadOnly);

            return merged;
        }

        public IReadOnlyList<string> SupportedParameters { get; private set; }

        public override Values.IUISettingEntity ConvertToUI(int? uiOrderNumber = null)
        {
            // determine if the property has supported values; getting them from constraints for UI needs
            DevicePropertyConstraints constraintsInfo = this.Constraints as DevicePropertyConstraints;

            List<UIValueConstraintInfo> uiSupportedParams = null;
            // The value list is built only when the property declares a supported-values list and
            // values were given; otherwise it stays null.
            if (((CommonPropertyInfo)this.PropertyInfo).SPContainsValuesList && SupportedParameters != null)
            {
                uiSupportedParams = new List<UIValueConstraintInfo>();
                foreach (var param in this.SupportedParameters)
                {
                    var uiAdjustedParameterValue = param;
                    // With a MapConverter, the shown value is the converter's UiToCustomUi mapping
                    // of the raw value; otherwise it equals the raw value.
                    if (this.PropertyInfo.Converter is MapConverter mapConverter)
                    {
                        uiAdjustedParameterValue = mapConverter.UiToCustomUi(param);
                    }

                    // Visible and selected come from the constraints' Values map, keyed by the raw
                    // value; a value without an entry gets null for both.
                    if (this.Constraints != null && constraintsInfo.Values != null && constraintsInfo.Values.TryGetValue(param, out var consInfo))
                    {
                        uiSupportedParams.Add(new UIValueConstraintInfo(param, consInfo.Visible, consInfo.Selected, uiAdjustedParameterValue));
                    }
                    else
                    {
                        uiSupportedParams.Add(new UIValueConstraintInfo(param, null, null, uiAdjustedParameterValue));
                    }
                }
            }

            // Without constraints, a read-only setting passes false after the value list and any
            // other setting passes null.
            if (this.Constraints == null)
            {
                return new UIPropertyInfo(uiSupportedParams, ReadOnly ? (object)false : null, uiOrderNumber);
            }

            // For uint, missing bounds default as in DeviceAdvancedSettingInfo: min 0, max
            // int.MaxValue, step 1. A read-only setting passes false in place of the constraints'
            // Enabled value.
            bool isUintType = Constraints.Type == "uint";
            return new UIPropertyInfo(uiSupportedParams,
                                      Constraints.Type,
                                      Constraints.Min ?? (isUintType ? 0 : (int?)null),
                                      Constraints.Max ?? (isUintType ? int.MaxValue : (int?)null),
                                      Constraints.Step ?? (isUintType ? 1 : (float?)null),
                                      Constraints.MaxLength,
                                      Constraints.MinLength,
                                      Constraints.NotEmpty,
                                      ReadOnly ? false : constraintsInfo.Enabled,
                                      ((CommonPropertyInfo)this.PropertyInfo).UnitType,
                                      Constraints.NumberOfDigits,
                                      uiOrderNumber);
        }
    }
}
