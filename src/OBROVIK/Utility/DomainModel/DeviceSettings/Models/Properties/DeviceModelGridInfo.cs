/*
 * Pairs a grid description with the settings of its cells, keyed by integer id, and an optional
 * row count. Merge yields a new instance that combines both grids' descriptions, cell settings and
 * row counts.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.MergeConverters;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceModelGridInfo : IMergeDeviceSettings<DeviceModelGridInfo>
    {
        public DeviceModelGridInfo(CommonPropertyGridInfo grid,
                                   Dictionary<int, DeviceCommonSettingInfo> properties,
                                   int? rowCount = null)
        {
            this.Common = grid;
            this.Properties = properties;
            this.RowCount = rowCount;
        }

        public CommonPropertyGridInfo Common { get; private set; }

        public Dictionary<int, DeviceCommonSettingInfo> Properties { get; private set; }

        public int? RowCount { get; private set; }


        public DeviceModelGridInfo Merge(DeviceModelGridInfo mergeElement)
        {
            // CommonPropertyGridInfo.Merge adds the other grid's properties to this.Common's own
            // list, so this grid's description changes too.
            CommonPropertyGridInfo commonMerged = this.Common.Merge(mergeElement.Common);

            // This copy lets entries be added or replaced without touching this.Properties; the
            // setting objects inside are still shared.
            Dictionary<int, DeviceCommonSettingInfo> propertiesMerged = new Dictionary<int, DeviceCommonSettingInfo>(this.Properties);
            foreach (var mergeProperty in mergeElement.Properties)
            {
                // Ids present on both sides are merged through DeviceCommonSettingInfo.Merge; ids
                // found only in the other grid are taken as they are.
                if (Properties.ContainsKey(mergeProperty.Key))
                {
                    var propToMerge = propertiesMerged[mergeProperty.Key];
                    propertiesMerged[mergeProperty.Key] = (DeviceCommonSettingInfo)propToMerge.Merge(mergeProperty.Value);
                }
                else
                {
                    propertiesMerged.Add(mergeProperty.Key, mergeProperty.Value);
                }
            }

            // Row counts are combined by MergeEntities, with Math.Max passed as the combiner.
            var mergedRowCount = MergeEntities.MergeIntegerValues(this.RowCount, mergeElement.RowCount, Math.Max);

            var merged = new DeviceModelGridInfo(commonMerged, propertiesMerged, mergedRowCount);

            return merged;
        }
    }
}
