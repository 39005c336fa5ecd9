/*
 * Extends the advanced UI descriptor with whether the value can be changed, its unit type and its
 * display order, each serialized under its data contract name. The constructors mirror the base
 * ones: the type-only form leaves Values, Enabled and every limit unset, while the full form
 * passes every limit on to the base.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    [DataContract(Name = "uiPropertyInfo")]
    public class UIPropertyInfo : UIAdvancedInfo
    {
        public UIPropertyInfo()
        { }


        /// <summary>
        /// The constraint list becomes the base Values, while Type and all limits stay unset.
        /// </summary>
        public UIPropertyInfo(IReadOnlyList<UIValueConstraintInfo> values, object enabled, int? uiOrderNumber)
            : base(values)
        {
            this.Enabled = enabled;
            this.UiOrderNumber = uiOrderNumber;
        }

        /// <summary>
        /// For entries defined only by type; UnitType keeps its enum default and NotEmpty stays
        /// false.
        /// </summary>
        public UIPropertyInfo(
            string type,
            int? uiOrderNumber)
            : base(null, type)
        {
            this.UiOrderNumber = uiOrderNumber;
        }

        public UIPropertyInfo(
            IReadOnlyList<UIValueConstraintInfo> values, 
            string type, 
            int? min, 
            int? max, 
            double? step, 
            int? maxLength, 
            int? minLengh, 
            bool notEmpty, 
            object enabled,
            DeviceSettingsUnitType unitType,
            int? numberOfDigits,
            int? uiOrderNumber)
            : base(values, type, min, max, step, maxLength, minLengh, notEmpty, numberOfDigits)
        {
            this.Enabled = enabled;
            this.UnitType = unitType;
            this.UiOrderNumber = uiOrderNumber;
        }

        /// <summary>
        /// Can value be changed
        /// </summary>
        [DataMember(Name = "enabled")]
        public object Enabled { get; private set; }

		/// <summary>
		/// Is the value a percentage or a count
		/// </summary>
		[DataMember(Name = "unitType")]
		public DeviceSettingsUnitType UnitType { get; private set; }

		[DataMember(Name = "uiOrderNumber")]
        public int? UiOrderNumber { get; private set; }

        /// <summary>
        /// Prefers Type. When Type is null it returns null if Values is also null, otherwise a
        /// count label; for example, three values give "Values [3]".
        /// </summary>
        public override string ToString()
        {
            if (this.Type == null)
            {
                return this.Values == null ? null : $"Values [{this.Values.Count()}]";
            }

            return this.Type;
        }
    }
}
