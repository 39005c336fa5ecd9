/*
 * Describes an advanced device setting: a common property description, an optional list of
 * supported values and advanced constraints. Merge combines two such settings into a new instance.
 * ConvertToUI turns one into a UIAdvancedInfo, preferring the supported-value list over
 * constraints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceAdvancedSettingInfo : DeviceSettingInfo
    {
        /// <summary>
        /// The base always gets readOnly false, so advanced settings are never read-only.
        /// </summary>
        public DeviceAdvancedSettingInfo(CommonPropertyInfo propertyInfo,
                                         IReadOnlyList<string> supportedParameters,
                                         bool isRestartRequered,
                                         DeviceAdvancedConstraints constraints = null)
                                             : base(propertyInfo, isRestartRequered, false, constraints)
        {
            this.SupportedParameters = supportedParameters;
        }

        public IReadOnlyList<string> SupportedParameters { get; private set; }

        public override DeviceSettingInfo Merge(DeviceSettingInfo target)
        {
           // Precondition: target is a DeviceAdvancedSettingInfo, since its PropertyInfo,
           // RequiresRestart and SupportedParameters are read below without a null check.
           var mergeConstraintsTarget = target as DeviceAdvancedSettingInfo;
            var mergedProperties = (CommonPropertyInfo)this.PropertyInfo.Merge(mergeConstraintsTarget.PropertyInfo);
            // A restart is needed if either side needs one.
            var mergedIsRestartRequired = this.RequiresRestart | mergeConstraintsTarget.RequiresRestart;

            // If one list is null the other is used. If both exist they are joined with duplicates
            // dropped and this side's order first, so [a, b] and [b, c] give [a, b, c].
            IReadOnlyList<string> mergedSupportedParameters = SupportedParameters ?? mergeConstraintsTarget.SupportedParameters;

            if (SupportedParameters != null && mergeConstraintsTarget.SupportedParameters != null)
            {
                mergedSupportedParameters = SupportedParameters.Concat(mergeConstraintsTarget.SupportedParameters).Distinct().ToList().AsReadOnly();
            }

            // Constraints come from this side only; the target's are not read.
            var merged = new DeviceAdvancedSettingInfo(mergedProperties, mergedSupportedParameters, mergedIsRestartRequired, Constraints);

            return merged;
        }

        public override Values.IUISettingEntity ConvertToUI(int? uiOrderNumber = null)
        {
            IReadOnlyList<UIValueInfo> uiSupportedParams = null;
            // A supported-value list wins: constraints are not consulted when it exists.
            if (SupportedParameters != null)
            {
                uiSupportedParams = SupportedParameters.Select(val => new UIValueInfo(val)).ToList();
                return new UIAdvancedInfo(uiSupportedParams);
            }

            var constraintsInfo = Constraints;
            if (constraintsInfo != null)
            {
                // For type uint, missing bounds default to min 0, max int.MaxValue and step 1, so
                // Min null, Max 10, Step null gives 0, 10, 1. Other types keep their nulls.
                bool isUintType = constraintsInfo.Type == "uint";
                return new UIAdvancedInfo(uiSupportedParams,
                                          constraintsInfo.Type,
                                          constraintsInfo.Min ?? (isUintType ? 0 : (int?)null),
                                          constraintsInfo.Max ?? (isUintType ? int.MaxValue : (int?)null),
                                          constraintsInfo.Step ?? (isUintType ? 1 : (float?)null),
                                          constraintsInfo.MaxLength,
                                          constraintsInfo.MinLength,
                                          constraintsInfo.NotEmpty,
                                          constraintsInfo.NumberOfDigits);
            }

            // With neither a list nor constraints, the result is an empty UIAdvancedInfo.
            return new UIAdvancedInfo();
        }
    }
}
