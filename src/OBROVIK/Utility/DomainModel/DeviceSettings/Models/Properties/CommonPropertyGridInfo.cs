/*
 * Describes a settings grid as a property map entry carrying a list of column property
 * descriptions. Merging runs the base entry merge, then adds to this grid's own list each property
 * of the other grid that the list lacks.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class CommonPropertyGridInfo : PropertyMapEntry, IMergeDeviceSettings<CommonPropertyGridInfo>
    {
        /// <summary>
        /// A null supportId falls back to the grid id's numeric value.
        /// </summary>
        public CommonPropertyGridInfo(DeviceSettingsGridId gridId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection, int? supportId, List<CommonPropertyInfo> properties)
            : base((int)gridId, supportId ?? (int)gridId, apiCategory, uiCategory, uiSection)
        {
            Properties = properties;
        }

        public List<CommonPropertyInfo> Properties { get; private set; }


        public CommonPropertyGridInfo Merge(CommonPropertyGridInfo mergeElement)
        {
            var entity = base.Merge(mergeElement) as CommonPropertyGridInfo;

            foreach (var prop in mergeElement.Properties)
            {
                // Contains decides duplicates by the element's equality, and the list grows in
                // place, so this instance is changed.
                if (!Properties.Contains(prop))
                {
                    Properties.Add(prop);
                }
            }

            return entity;
        }
    }
}
