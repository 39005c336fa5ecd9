/*
 * Constraints for one device property as read from JSON: the allowed values with their own
 * visibility and selection conditions, an enabled condition, and the numeric and length limits of
 * the base class. Merge combines two instances of the same Type into a new instance without
 * changing either. Values are unioned by key, each limit is widened or narrowed by its own rule,
 * and conditions are merged through MergeEntities.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    /// <summary>
    /// property обьект, который представляется в json виде.
    /// содержит только условия и статические значения.
    /// </summary>
    public class DevicePropertyConstraints : DeviceAdvancedConstraints, Abstract.IMergeDeviceSettings<DevicePropertyConstraints>
    {
        public DevicePropertyConstraints(Dictionary<string, DeviceValueConstraints> values, string type, int? min, int? max, double? step, int? maxLength, int? minLength, bool notEmpty, object enabled, int? numberOfDigits)
            : base(type, min, max, step, maxLength, minLength, notEmpty, numberOfDigits)
        {
            Values = values;
            Enabled = enabled;
        }

        /// <summary>
        /// возможные значения property.
        /// ключ - ид значения, значение - условия значения
        /// </summary>
        public Dictionary<string, DeviceValueConstraints> Values { get; private set; }

        /// <summary>
        /// условие доступности property.
        /// </summary>
        public object Enabled { get; private set; }

        /// <summary>
        /// объединяет два свойства.
        /// </summary>
        public DevicePropertyConstraints Merge(DevicePropertyConstraints mergeElement)
        {
            // Merging with null returns this instance itself, not a copy.
            if (mergeElement == null)
            {
                return this;
            }

            // The Type strings must be equal; otherwise the merge throws.
            if (Type != mergeElement.Type)
            {
                throw new InvalidOperationException($"DevicePropertyConstraints. Merge failed. Can't merge two different types. Type - {Type}, MergeType - {mergeElement.Type}");
            }

            // Values is copied into a new dictionary, so the merge leaves this instance unchanged;
            // merged entries are replaced with new objects, not edited in place.
            var newValues = Values == null ? null : new Dictionary<string, DeviceValueConstraints>(Values);
            if (mergeElement.Values != null)
            {
                if (newValues == null)
                {
                    newValues = new Dictionary<string, DeviceValueConstraints>();
                }

                foreach (var val in mergeElement.Values)
                {
                    // Keys present on both sides are combined through
                    // DeviceValueConstraints.Merge; keys from one side only are kept as is.
                    if (newValues.ContainsKey(val.Key))
                    {
                        var oldvalue = newValues[val.Key];
                        newValues[val.Key] = oldvalue.Merge(val.Value);
                    }
                    else
                    {
                        newValues.Add(val.Key, val.Value);
                    }
                }
            }

            // Min takes the smaller value and Max the larger, widening the range, so 0..10 and
            // 5..20 give 0..20; a limit missing on one side takes the other side's value.
            int? newMin = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(Min, mergeElement.Min, Math.Min);
            int? newMax = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(Max, mergeElement.Max, Math.Max);
            // Step, MinLength and digit count take the smaller value and MaxLength the larger, so
            // steps 0.5 and 0.1 give 0.1.
            double? newStep = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(Step, mergeElement.Step, Math.Min);
            int? newMaxLength = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(MaxLength, mergeElement.MaxLength, Math.Max);
            int? newMinLength = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(MinLength, mergeElement.MinLength, Math.Min);
            int? newCountDecimalDigitsValue = DeviceSettings.MergeConverters.MergeEntities.MergeIntegerValues(NumberOfDigits, mergeElement.NumberOfDigits, Math.Min);
            object newEnabled = DeviceSettings.MergeConverters.MergeEntities.MergeConditionConstraints(Enabled, mergeElement.Enabled);
            // NotEmpty holds if either side requires it.
            bool newNotEmpty = NotEmpty || mergeElement.NotEmpty;

            return new DevicePropertyConstraints(newValues, Type, newMin, newMax, newStep, newMaxLength, newMinLength, newNotEmpty,
                newEnabled, newCountDecimalDigitsValue);
        }
    }
}
