/*
 * Describes a property built from subproperties; two such descriptions merge by the base merge
 * plus the subproperties missing on this side.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// Additional parameter describing complex common properties
    /// </summary>
    public class ComplexPropertyInfo : PropertyInfo
    {
        /// <summary>
        /// Unlike CommonPropertyInfo, supportId is required here and is passed to the base
        /// unchanged.
        /// </summary>
        public ComplexPropertyInfo(int id, int supportId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection, ConverterInfo converter, List<PropertyMapEntry> subproperties)
            : base(id, supportId, apiCategory, uiCategory, uiSection, converter)
        {
            Subproperties = subproperties;
        }

        public List<PropertyMapEntry> Subproperties { get; private set; }

        public ComplexPropertyInfo Merge(ComplexPropertyInfo mergeElement)
        {
            var entity = base.Merge(mergeElement) as ComplexPropertyInfo;

            foreach (var prop in mergeElement.Subproperties)
            {
                // Subproperties missing from this list by equality are appended in place, so this
                // instance's list grows even though the returned value comes from the base merge.
                if (!Subproperties.Contains(prop))
                {
                    Subproperties.Add(prop);
                }
            }

            return entity;
        }
    }
}
