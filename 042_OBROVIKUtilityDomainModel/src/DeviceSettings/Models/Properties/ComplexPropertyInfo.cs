using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// Additional parameter describing complex common properties
    /// </summary>
    public class ComplexPropertyInfo : PropertyInfo
    {
        public List<PropertyMapEntry> Subproperties { get; private set; }

        /// <summary>
        /// Appends the other side's subproperties that this list does not already contain, changing
        /// this instance's list, and returns the base merge result.
        /// </summary>
        public ComplexPropertyInfo Merge(ComplexPropertyInfo mergeElement)
        {
            var entity = base.Merge(mergeElement) as ComplexPropertyInfo;

            foreach (var prop in mergeElement.Subproperties)
            {
                if (!Subproperties.Contains(prop))
                {
                    Subproperties.Add(prop);
                }
            }

            return entity;
        }
    }
}
