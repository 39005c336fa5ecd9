/*
 * Bundles the lookup tables kept together: property info keyed by integer id, top-level map
 * entries, grid-column entries keyed by id, and the LocalizableProperties ids.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using System.Collections.Generic;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Models
{
    /// <summary>
    /// Properties data for PropertyMapManager
    /// </summary>
    internal class PropertyMapData
    {
        public Dictionary<int, CommonPropertyInfo> Properties;
        public List<PropertyMapEntry> TopLevelEntries;
        public Dictionary<int, PropertyMapEntry> AllPropertiesWithGridColumns;
        public int[] LocalizableProperties;
    }
}
