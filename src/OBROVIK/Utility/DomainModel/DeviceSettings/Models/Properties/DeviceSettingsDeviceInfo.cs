/*
 * Collects a device's supported setting properties, advanced properties and grids, and precomputes
 * lookups over them. The constructor replaces null property and grid dictionaries with empty ones,
 * builds AllProperties, maps each UI section to one category and then groups the sections by
 * category. These derived collections are built only in the constructor. Merge combines two
 * instances into new dictionaries and sends them back through the constructor, so the derived maps
 * are rebuilt from the merged data. The query methods filter these maps by UI section or by a set
 * of changed ids to find which properties need a restart and which restart mode applies.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceSettingsDeviceInfo : IMergeDeviceSettings<DeviceSettingsDeviceInfo>
    {
        /// <summary>
        /// Only advancedProperties has a default. supportedProperties and supportedGrids may still
        /// be null and are replaced with empty dictionaries, while device is stored exactly as
        /// given.
        /// </summary>
        public DeviceSettingsDeviceInfo(DeviceInformation device, Dictionary<int, DeviceSettingInfo> supportedProperties, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids, bool isRestartSupported, Dictionary<int, DeviceAdvancedSettingInfo> advancedProperties = null)
        {
            Device = device;

            IsRestartSuppported = isRestartSupported;

            SupportedProperties = supportedProperties ?? new Dictionary<int, DeviceSettingInfo>();
            SupportedGrids = supportedGrids ?? new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();

            // Without advanced properties, AllProperties is a separate shallow copy of
            // SupportedProperties, so adding a key to one dictionary later does not change the
            // other.
            if (advancedProperties == null)
            {
                AdvancedProperties = new Dictionary<int, DeviceAdvancedSettingInfo>();
                AllProperties = SupportedProperties.ToDictionary(e => e.Key, e => e.Value);
            }
            else
            {
                // The advanced dictionary is kept as given, not copied; it feeds both
                // AdvancedProperties and AllProperties.
                AdvancedProperties = advancedProperties;
                AllProperties = new Dictionary<int, DeviceSettingInfo>();
                // Supported entries are written first and advanced ones second, so a key present
                // in both ends with the advanced value. For example, key 7 in both maps leaves the
                // advanced entry for 7 in AllProperties.
                foreach (var property in SupportedProperties)
                {
                    AllProperties[property.Key] = property.Value;
                }
                foreach (var property in AdvancedProperties)
                {
                    AllProperties[property.Key] = property.Value;
                }
            }

            // Each section holds a single category and a repeated section keeps the last write.
            // Grids are processed after properties, so a grid's category replaces a property's
            // category for the same section.
            SupportedUISectionsMap = new Dictionary<DeviceSettingsUISection, DeviceSettingsUICategory>();

            foreach (var property in AllProperties)
            {
                this.SupportedUISectionsMap[property.Value.PropertyInfo.UISection] = property.Value.PropertyInfo.UICategory;
            }
            foreach (var grid in SupportedGrids)
            {
                this.SupportedUISectionsMap[grid.Value.Common.UISection] = grid.Value.Common.UICategory;
            }

            // This is the map's live key collection, not a snapshot.
            SupportedUISections = this.SupportedUISectionsMap.Keys;

            SupportedUICategoriesWithSections = new Dictionary<DeviceSettingsUICategory, IEnumerable<DeviceSettingsUISection>>(); ;

            // Inverts SupportedUISectionsMap into category to sections. For example, sections A
            // and B both mapped to category X give X -> [A, B].
            foreach (var section in SupportedUISectionsMap)
            {
                IEnumerable<DeviceSettingsUISection> sections;
                if (!SupportedUICategoriesWithSections.TryGetValue(section.Value, out sections))
                {
                    SupportedUICategoriesWithSections[section.Value] = sections = new List<DeviceSettingsUISection>();
                }
                ((List<DeviceSettingsUISection>)sections).Add(section.Key);
            }

            SupportedUICategories = SupportedUICategoriesWithSections.Keys;
        }

        public DeviceInformation Device { get; private set; }

        public Dictionary<int, DeviceSettingInfo> SupportedProperties { get; private set; }

        public Dictionary<int, DeviceAdvancedSettingInfo> AdvancedProperties { get; private set; }

        public bool IsRestartSuppported { get; private set; }

        public Dictionary<int, DeviceSettingInfo> AllProperties { get; private set; }

        public IEnumerable<DeviceSettingsUICategory> SupportedUICategories { get; private set; }
        public IEnumerable<DeviceSettingsUISection> SupportedUISections { get; private set; }

        public Dictionary<DeviceSettingsUICategory, IEnumerable<DeviceSettingsUISection>> SupportedUICategoriesWithSections { get; private set; }
        public Dictionary<DeviceSettingsUISection, DeviceSettingsUICategory> SupportedUISectionsMap { get; private set; }
        public Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> SupportedGrids { get; private set; }

        /// <summary>
        /// Builds a new instance and writes to neither input's dictionaries. Keys present on both
        /// sides are combined with the element's own Merge, and the rest are added from the
        /// argument. Device and AdvancedProperties come only from this instance, and restart
        /// support is true if either side supports it.
        /// </summary>
        public DeviceSettingsDeviceInfo Merge(DeviceSettingsDeviceInfo mergeElement)
        {
            var mergeSupportedProperties = new Dictionary<int, DeviceSettingInfo>(this.SupportedProperties);
            foreach (var property in mergeElement.SupportedProperties)
            {
                if (mergeSupportedProperties.ContainsKey(property.Key))
                {
                    var preparedProperty = mergeSupportedProperties[property.Key];
                    mergeSupportedProperties[property.Key] = preparedProperty.Merge(property.Value);
                }
                else
                {
                    mergeSupportedProperties.Add(property.Key, property.Value);
                }
            }

            var mergeSupportedGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>(this.SupportedGrids);
            foreach (var grid in mergeElement.SupportedGrids)
            {
                if (mergeSupportedGrids.ContainsKey(grid.Key))
                {
                    var preparedGrid = mergeSupportedGrids[grid.Key];
                    mergeSupportedGrids[grid.Key] = preparedGrid.Merge(grid.Value);
                }
                else
                {
                    mergeSupportedGrids.Add(grid.Key, grid.Value);
                }
            }

            var mergeIsRestartSuppported = this.IsRestartSuppported || mergeElement.IsRestartSuppported;

            // Going through the constructor recomputes AllProperties and both UI section maps from
            // the merged dictionaries.
            var merge = new DeviceSettingsDeviceInfo(this.Device, mergeSupportedProperties, mergeSupportedGrids, mergeIsRestartSuppported, AdvancedProperties);
            return merge;
        }

        /// <summary>
        /// Reads AllProperties, so advanced properties are included. Returns a new dictionary,
        /// which is empty when no property has the exact section.
        /// </summary>
        public Dictionary<int, DeviceSettingInfo> GetUiSectionSupportedProperties(DeviceSettingsUISection section)
        {
            return AllProperties
                .Where(prop => section == prop.Value.PropertyInfo.UISection)
                .Select(prop => prop)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Returns a new dictionary of the grids whose common section equals the argument; it is
        /// empty if none match.
        /// </summary>
        public Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> GetUiSectionSupportedGrids(DeviceSettingsUISection section)
        {
            var response = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();

            foreach (var grid in this.SupportedGrids)
            {
                if (section == grid.Value.Common.UISection)
                {
                    response.Add(grid.Key, grid.Value);
                }
            }

            return response;
        }

        /// <summary>
        /// Returns ids of properties that need a restart, limited to the given sections when
        /// sections is not null. When the device does not support restart, it returns an empty
        /// array whatever the properties' own flags say.
        /// </summary>
        public IReadOnlyList<int> GetPropertiesRequiresRestart(IReadOnlyList<DeviceSettingsUISection> sections = null)
        {
            if (!IsRestartSuppported)
            {
                return new int[0];
            }

            var result = SupportedProperties
                .Where(prop => prop.Value.RequiresRestart && (sections == null || sections.Contains(prop.Value.PropertyInfo.UISection)))
                .Select(prop => prop.Key)
                .ToList();

            // Advanced properties count only when the caller passes ADVANCED_ADVANCED explicitly;
            // with sections null they are skipped.
            if (sections != null && sections.Contains(DeviceSettingsUISection.ADVANCED_ADVANCED))
            {
                foreach (var advancedProperty in AdvancedProperties)
                {
                    if (advancedProperty.Value.RequiresRestart && !result.Contains(advancedProperty.Key))
                    {
                        result.Add(advancedProperty.Key);
                    }
                }
            }

            // Grid properties contribute their PropertyInfo.Id, and with sections null every grid
            // is included.
            foreach (var grid in SupportedGrids)
            {
                if (sections != null && !sections.Contains(grid.Value.Common.UISection))
                    continue;

                foreach (var prop in grid.Value.Properties.Values)
                {
                    if (prop.RequiresRestart)
                    {
                        result.Add(prop.PropertyInfo.Id);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the strongest restart mode among the changed ids, where DEVICE outranks NETWORK,
        /// which outranks NONE; grids are not examined. For ids {3, 8}, where 3 needs NETWORK and 8
        /// needs DEVICE, the result is DEVICE; with only 3 it is NETWORK.
        /// </summary>
        public DeviceSettingsRestartMode GetRestartType(IEnumerable<int> settedProperties)
        {
            if (!IsRestartSuppported)
            {
                return DeviceSettingsRestartMode.NONE;
            }

            var allProperties = SupportedProperties
                .Where(property => settedProperties.Contains(property.Key))
                .Select(property => property.Value);

            var restartType = DeviceSettingsRestartMode.NONE;

            foreach (var property in allProperties)
            {
                if (!property.RequiresRestart)
                    continue;

                // Nothing outranks DEVICE, so the method returns at once without checking the
                // remaining properties.
                if (property.RestartMode == DeviceSettingsRestartMode.DEVICE)
                {
                    return DeviceSettingsRestartMode.DEVICE;
                }

                if (property.RestartMode == DeviceSettingsRestartMode.NETWORK)
                {
                    restartType = DeviceSettingsRestartMode.NETWORK;
                }
            }

            // Advanced properties use the same ranking. A NETWORK found among supported properties
            // stays unless a DEVICE appears here, and other restart modes leave the result
            // unchanged.
            foreach (var advancedProperty in AdvancedProperties.Where(property => settedProperties.Contains(property.Key)).Select(property => property.Value))
            {
                if (!advancedProperty.RequiresRestart)
                    continue;

                if (advancedProperty.RestartMode == DeviceSettingsRestartMode.DEVICE)
                {
                    return DeviceSettingsRestartMode.DEVICE;
                }

                if (advancedProperty.RestartMode == DeviceSettingsRestartMode.NETWORK)
                {
                    restartType = DeviceSettingsRestartMode.NETWORK;
                }
            }

            return restartType;
        }
    }
}
