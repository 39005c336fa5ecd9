/*
 * Typed form of a set of advanced constraints: the constructor sets every property and all setters
 * are private, so the values can't be changed from outside the class.
 */
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class DeviceAdvancedConstraints
    {
        public DeviceAdvancedConstraints(string type, int? min, int? max, double? step, int? maxLength, int? minLength, bool notEmpty, int? numberOfDigits)
        {
            this.Type = type;
            this.Min = min;
            this.Max = max;
            this.Step = step;
            this.MaxLength = maxLength;
            this.MinLength = minLength;
            this.NotEmpty = notEmpty;
            this.NumberOfDigits = numberOfDigits;
        }

        public string Type { get; private set; }

        public bool NotEmpty { get; private set; }
        
        /// <summary>
        /// Min, Max and the length and digit limits are nullable ints and Step is a nullable
        /// double, so passing null leaves that limit unset rather than zero.
        /// </summary>
        public int? Min { get; private set; }

        public int? Max { get; private set; }

        public double? Step { get; private set; }

        public int? MaxLength { get; private set; }

        public int? MinLength { get; private set; }

        public int? NumberOfDigits { get; private set; }
    }
}
