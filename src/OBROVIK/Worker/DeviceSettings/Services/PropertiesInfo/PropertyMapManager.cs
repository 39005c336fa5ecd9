/*
 * Loads a property map from an XML document and exposes it as lookup tables of property and grid
 * descriptions keyed by integer id, plus a conversion from UI values to MSTE values. Four lazily
 * built tables share one document: the main data from the <properties> section, a separate table
 * from the <advanced> section, a merge of the two, and the merged table filtered to single
 * properties. Parsing walks each top-level element, validates its id and its API and UI
 * attributes, and builds either a property or a grid whose column properties inherit the grid's
 * categories and section. Each property's converter is chosen from its <converter> child element.
 * Missing or invalid required parts raise FormatException when the first table that needs them is
 * built.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Models;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo
{
    public class PropertyMapManager : IPropertyMapManager
    {
        /// <summary>
        /// Element and attribute names read from the property map XML; element names are matched
        /// exactly, since XName comparison is case-sensitive.
        /// </summary>
        const string PropertiesElementName = "properties";
        const string AdvancedPropertiesElementName = "advanced";
        const string ApiElementName = "api";
        const string UiElementName = "ui";
        const string ConverterElementName = "converter";
        const string ApiGroupAttributeName = "group";
        const string UiCategoryAttributeName = "category";
        const string UiSectionAttributeName = "section";
        const string UiUnitTypeAttributeName = "unit";
        const string ConverterTypeAttributeName = "type";
        const string SupportedParameterAttributeName = "sp";
        const string PropertyIdAttributeName = "id";
        const string MultipleValuesAttributeName = "max-multiple-values";
        const string ConverterValueElementName = "value";
        const string ConverterValueApiAttributeName = "api";
        const string ConverterValueUIAttributeName = "ui";
        const string ConverterValueMsteAttributeName = "mste";
        const string ConverterValueWhen = "when";
        const string ConverterValueWhenSpType = "spType";
        const string PropertyElementName = "property";
        const string GridElementName = "properties-grid";
        const string SupportIdAttributeName = "support-id";
        const string RequiredAttributeName = "required";
        const string EncryptPasswordAttributeName = "encryptPassword";
        const string EncryptFilePasswordAttributeName = "encryptFilePassword";
        /// <summary>
        /// Consulted first by ConvertUiSettingValueToMsteValue; a property this service has a
        /// converter for bypasses the map's own converter.
        /// </summary>
        private Services.PropertyWorkers.PropertiesConverters.PropertiesConverterService propertiesConverter;
        /// <summary>
        /// The logger's Value is first read when something is logged, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<PropertyMapManager>> lazyLog = IoC.Instance().GetLazy<ILogger<PropertyMapManager>>();

        private ILogger<PropertyMapManager> log => this.lazyLog.Value;

        /// <summary>
        /// Shared instance that GetConverterModel returns for every property with converter type
        /// OnOff, unless its msteValue is Number; this includes the default String.
        /// </summary>
        static readonly MapConverter _onOffMsteUiConverter = new MapConverter(new MapValue[]
        {
                new MapValue("ON", "On"),
                new MapValue("OFF", "Off")
        }, MsteValueType.String
        );
        /// <summary>
        /// Same two pairs as the UI variant but typed Number; chosen when a property's converter
        /// declares msteValue Number.
        /// </summary>
        static readonly MapConverter _onOffMsteApiConverter = new MapConverter(new MapValue[]
        {
            new MapValue("ON", "On"),
            new MapValue("OFF", "Off")
        }, MsteValueType.Number
        );

        /// <summary>
        /// Returned for type OnOffMsteTrueFalse regardless of msteValue; each pair carries a third
        /// value, True or False, and the value type is Boolean.
        /// </summary>
        static readonly MapConverter _onOffMsteTrueFalseConverter = new MapConverter(new MapValue[]
        {
            new MapValue("ON", "On","True"),
            new MapValue("OFF", "Off","False")
        }, MsteValueType.Boolean);

        /// <summary>
        /// Parsed &lt;properties&gt; section: the top-level list, the flattened map, the
        /// property-only map and the localizable ids, built together by LoadData.
        /// </summary>
        private readonly Lazy<PropertyMapData> _data;
        private readonly Lazy<Dictionary<int, CommonPropertyInfo>> advancedProperties;
        private readonly Lazy<Dictionary<int, CommonPropertyInfo>> basicProperties;
        /// <summary>
        /// Main map plus advanced entries; basicProperties is derived from it, so reading
        /// basicProperties also builds this table, _data and advancedProperties in turn.
        /// </summary>
        private readonly Lazy<Dictionary<int, PropertyMapEntry>> properties;

        public PropertyMapManager()
        {
            var xmlDocument = ResourceManager.GetPropertyMapXml();
            // ExecutionAndPublication runs each factory at most once across threads; if a factory
            // throws, Lazy caches the exception, so a malformed map makes every later call rethrow
            // the same error. The document's Value is read only inside these factories.
            _data = new Lazy<PropertyMapData>(() => LoadData(xmlDocument.Value), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            //Only use for saving the values from "Advanced"-pages into settings, since every setting can be found by ID
            advancedProperties = new Lazy<Dictionary<int, CommonPropertyInfo>>(() => LoadAdvancedSettingsInfo(xmlDocument.Value), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            // Depends on both _data and advancedProperties; an id present in both surfaces here as
            // ArgumentException.
            properties = new Lazy<Dictionary<int, PropertyMapEntry>>(() => GetProperties(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            basicProperties = new Lazy<Dictionary<int, CommonPropertyInfo>>(() => GetBasicProperties(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            propertiesConverter = new PropertiesConverterService();
        }

        /// <summary>
        /// Returns the cached dictionary itself, so a caller's changes are seen by every other
        /// caller and by the merged table if that is built afterwards.
        /// </summary>
        public Dictionary<int, PropertyMapEntry> GetAllPropertiesMap()
        {
            //Map contains properties "in" grids and "outside" of grids. Grid properties inside grids are a subset of the the "outside" properties
            return _data.Value.AllPropertiesWithGridColumns;
        }

        /// <summary>
        /// Converts one setting, given as id and UI value, to the value sent as MSTE.
        /// </summary>
        public object ConvertUiSettingValueToMsteValue(KeyValuePair<int, object> settingValue)
        {
            // A converter registered in the service wins even when the id also appears in the map.
            if(propertiesConverter.ContainsConverter(settingValue.Key))
            {
                return propertiesConverter.CreateSetValue(settingValue);
            }
            else
            {
                // The merged table is searched, so ids from <properties> (grid columns included)
                // and from <advanced> are both found.
                var propertyMap = GetAllPropertiesWithAdvanced();
                if (!propertyMap.ContainsKey(settingValue.Key))
                {
                    string message = string.Format("Property map xml doesn't contains {0} property", settingValue.Key);
                    log.LogError(message);
                    throw new KeyNotFoundException(message);
                }
                var entry = propertyMap[settingValue.Key];
                // A grid entry is not a CommonPropertyInfo, so converting a grid id yields null
                // instead of throwing.
                var commonInfo = entry as CommonPropertyInfo;
                if (commonInfo != null)
                {
                    // The value is turned into text first, so it must not be null; for example an
                    // int 5 reaches the converter as "5".
                    return commonInfo.Converter.UiToMste(settingValue.Value.ToString());
                }         
                    return null;
            }
        }

        public Dictionary<int, PropertyMapEntry> GetAllPropertiesWithAdvanced()
        {
            return properties.Value;
        }

        /// <summary>
        /// Only top-level entries, in document order; grid columns appear only inside their grid.
        /// </summary>
        public List<PropertyMapEntry> GetAllProperties()
        {
            return _data.Value.TopLevelEntries;
        }

        /// <summary>
        /// Ids of properties whose SPContainsValuesList is true, grid columns included.
        /// </summary>
        public int[] GetAllLocalizableProperties()
        {
            return _data.Value.LocalizableProperties;
        }

        public Dictionary<int, CommonPropertyInfo> GetAdvancedPropertyInfos()
        {
            return advancedProperties.Value;
        }

        /// <summary>
        /// Main section only, without advanced entries; grids are excluded but their columns are
        /// included.
        /// </summary>
        public Dictionary<int, CommonPropertyInfo> GetGeneralCommonPropertyInfos()
        {
            return _data.Value.Properties;
        }

        /// <summary>
        /// Like GetGeneralCommonPropertyInfos, but it also contains every advanced property.
        /// </summary>
        public Dictionary<int, CommonPropertyInfo> GetBasicPropertiesInfos()
        {
            return basicProperties.Value;
        }

        /// <summary>
        /// Builds the four parts of PropertyMapData in order, each one from the part before it.
        /// </summary>
        PropertyMapData LoadData(XDocument propertyMapXml)
        {
            PropertyMapData data = new PropertyMapData();
            var allProperties = GetAllPropertiesList(propertyMapXml);
            data.TopLevelEntries = allProperties;
            data.AllPropertiesWithGridColumns = GetAllPropertiesDictionary(data.TopLevelEntries);
            // Grid entries drop out here; their columns were already flattened in under their own
            // keys.
            data.Properties = data.AllPropertiesWithGridColumns.Where(prop => prop.Value is CommonPropertyInfo).ToDictionary(prop => prop.Key, prop => prop.Value as CommonPropertyInfo);
            data.LocalizableProperties = data.Properties.Where(prop => prop.Value.SPContainsValuesList).Select(prop => prop.Key).ToArray();            
            return data;
        }

        /// <summary>
        /// Every child element of &lt;advanced&gt; is treated as a plain property, whatever its tag
        /// name, and no &lt;api&gt; or &lt;ui&gt; child is read.
        /// </summary>
        Dictionary<int, CommonPropertyInfo> LoadAdvancedSettingsInfo(XDocument propertyMapXml)
        {
            if (propertyMapXml == null || propertyMapXml.Root == null)
                throw new Exception("Cannot load propertyMapXml");
            XElement advancedPropertyElement = propertyMapXml.Root.Element(AdvancedPropertiesElementName);
            if (advancedPropertyElement == null)
                throw new FormatException("propertyMap doesn't contain element 'advanced'");
            var info = new Dictionary<int, CommonPropertyInfo>();
            foreach (XElement propertyElement in advancedPropertyElement.Elements())
            {
                var propIdValue = propertyElement.Attribute(PropertyIdAttributeName);
                // A missing, non-numeric, zero or negative id is rejected; id="0" and id="x" both
                // throw.
                if(propIdValue == null || !int.TryParse(propIdValue.Value, out var propertyId) || propertyId <= 0)
                {
                    throw new FormatException(string.Format("invalid property id '{0}' in propertyMap", propIdValue?.Value));
                }
                var passwordPropertyInfo = GetPasswordPropertyInfo(propertyElement);
                // Advanced properties get fixed COMMON categories and the COMMON_ADVANCED section;
                // passing int.MaxValue as the supported parameter overrides any sp attribute on
                // the element.
                CommonPropertyInfo prop = ParseProperty(propertyElement, propertyId, 0,
                    DeviceSettingsCategory.COMMON,
                    DeviceSettingsUICategory.COMMON,
                    DeviceSettingsUISection.COMMON_ADVANCED,
                    passwordPropertyInfo, int.MaxValue);
                // Add throws ArgumentException when two advanced elements share an id.
                info.Add(propertyId, prop);
            }
            return info;
        }

        /// <summary>
        /// Parses each child of &lt;properties&gt; into a property or a grid, keeping document
        /// order.
        /// </summary>
        List<PropertyMapEntry> GetAllPropertiesList(XDocument propertyMapXml)
        {
            if (propertyMapXml == null || propertyMapXml.Root == null)
                throw new Exception("Cannot load propertyMapXml");
            XElement propertiesElement = propertyMapXml.Root.Element(PropertiesElementName);
            if (propertiesElement == null)
                throw new FormatException("propertyMap doesn't contain element 'properties'");
            List<PropertyMapEntry> list = new List<PropertyMapEntry>();
            // Checks run in a fixed order: id, password flags, presence of <api> and <ui>, then
            // API category, UI category, section and unit. The first failure ends parsing of the
            // whole map.
            foreach (XElement propertyXml in propertiesElement.Elements())
            {
                var propIdValue = propertyXml.Attribute(PropertyIdAttributeName);
                if(propIdValue == null || !int.TryParse(propIdValue.Value, out var propertyId) || propertyId <= 0)
                {
                    throw new FormatException(string.Format("invalid property id '{0}' in propertyMap", propIdValue?.Value));
                }
                var passwordPropertyInfo = GetPasswordPropertyInfo(propertyXml);
                int id = propertyId;
                XElement apiElement = propertyXml.Element(ApiElementName);
                XElement uiElement = propertyXml.Element(UiElementName);
                if (apiElement == null || uiElement == null)
                    throw new FormatException(string.Format("<api> or <ui> element not found for property {0}", id));
                //Init API part
                string apiRawCategory = GetRequiredAttributeValue(apiElement, ApiGroupAttributeName, id).ToUpper();
                // The group is upper-cased before a case-sensitive parse, so group="common"
                // matches COMMON.
                if (!Enum.TryParse(apiRawCategory, out DeviceSettingsCategory apiCategory))
                {
                    throw new FormatException(string.Format(@"Invalid API category: {0}", apiRawCategory));
                }
                //Init UI part
                string uiRawCategory = GetRequiredAttributeValue(uiElement, UiCategoryAttributeName, id).ToUpper();
                // Parsed ignoring case; the raw text is still upper-cased because the section
                // lookup below reuses it.
                if (!Enum.TryParse(uiRawCategory, true, out DeviceSettingsUICategory uiCategory))
                {
                    throw new FormatException(string.Format(@"Invalid UI category: {0}", uiRawCategory));
                }
                string uiRawSection = GetRequiredAttributeValue(uiElement, UiSectionAttributeName, id).ToUpper();
                // Section enum names combine category and section; category="common" with
                // section="advanced" becomes "COMMON_ADVANCED".
                if (!Enum.TryParse($"{uiRawCategory}_{uiRawSection}", out DeviceSettingsUISection settingsSection))
                {
                    throw new FormatException(string.Format(@"Invalid UI section: {0}", uiRawSection));
                }
                // The unit is optional: if it is absent the value stays NONE, and if present it
                // must name a DeviceSettingsUnitType, ignoring case.
                string uiRawUnit = GetAttributeValue(uiElement, UiUnitTypeAttributeName);
                DeviceSettingsUnitType unitValue = DeviceSettingsUnitType.NONE;
                if (uiRawUnit != null)
                {
                    bool unitParsed = Enum.TryParse(uiRawUnit, true, out unitValue);
                    if (!unitParsed)
                    {
                        throw new FormatException($"Invalid ui unit: {uiRawUnit}");
                    }

                }
                // The tag name decides the entry kind; only plain properties read the sp attribute
                // and receive the password flags and the unit.
                if (propertyXml.Name == PropertyElementName)
                {
                    CommonPropertyInfo prop = ParseProperty(propertyXml, id, 0, apiCategory, uiCategory, settingsSection, passwordPropertyInfo, null, unitValue);
                    list.Add(prop);
                }
                else if (propertyXml.Name == GridElementName)
                {
                    // The top-level id doubles as the grid id; the grid gets the categories and
                    // section but not the unit or the password flags.
                    var grid = ParseGrid(propertyXml, (DeviceSettingsGridId)id, apiCategory, uiCategory, settingsSection);
                    list.Add(grid);
                }
                else
                {
                    // Any other element name, such as a misspelled tag, stops parsing of the whole
                    // map.
                    throw new FormatException("Invalid tag name: " + propertyXml);
                }
            }

            return list;
        }


        /// <summary>
        /// Flattens the top-level list into one map: each entry under its own Id and each grid
        /// column under its column Id.
        /// </summary>
        Dictionary<int, PropertyMapEntry> GetAllPropertiesDictionary(List<PropertyMapEntry> topLevelEntries)
        {
            Dictionary<int, PropertyMapEntry> dict = new Dictionary<int, PropertyMapEntry>();
            foreach (var property in topLevelEntries)
            {
                // The indexer overwrites instead of throwing, so when ids repeat, the entry
                // processed last wins.
                dict[property.Id] = property;
                CommonPropertyGridInfo grid = property as CommonPropertyGridInfo;
                if (grid != null)
                {
                    // Columns are written after their grid entry, so on a shared key the column
                    // replaces the grid.
                    foreach (var gridProperty in grid.Properties)
                    {
                        dict[gridProperty.Id] = gridProperty;
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Builds one property from its element; callers pass the context the element does not
        /// carry, such as grid, categories and section.
        /// </summary>
        CommonPropertyInfo ParseProperty(XElement propertyXml,
            int propertyId,
            DeviceSettingsGridId gridId,
            DeviceSettingsCategory apiCategory,
            DeviceSettingsUICategory uiCategory,
            DeviceSettingsUISection uiSection,
            PasswordPropertyInfo passwordPropertyInfo = null,
            int? supportedParamId = null,
            DeviceSettingsUnitType unitType = DeviceSettingsUnitType.NONE)
        {
            // An explicit supportedParamId takes precedence over the sp attribute; with neither
            // present, the stored value is 0.
            int? supportedParameter = supportedParamId ?? GetOptionalIntAttributeValue(propertyXml, SupportedParameterAttributeName);
            // An absent or non-numeric max-multiple-values is stored as 0.
            int? maxMultipleValues = GetOptionalIntAttributeValue(propertyXml, MultipleValuesAttributeName);
            XElement converterXml = propertyXml.Element(ConverterElementName);
            ConverterInfo converter = GetConverterModel(converterXml, propertyId);
            // support-id stays nullable, unlike the two values above.
            int? supportId = GetOptionalIntAttributeValue(propertyXml, SupportIdAttributeName);
            CommonPropertyInfo prop = new CommonPropertyInfo(propertyId,
                supportedParameter ?? 0,
                gridId,
                apiCategory,
                maxMultipleValues ?? 0,
                uiCategory,
                uiSection,
                converter,
                passwordPropertyInfo,
                supportId,
                unitType
                );
            return prop;
        }

        /// <summary>
        /// Builds a grid from its nested &lt;properties&gt;, whose children become column
        /// properties sharing the grid's categories and section.
        /// </summary>
        CommonPropertyGridInfo ParseGrid(XElement gridXml,
            DeviceSettingsGridId gridId,
            DeviceSettingsCategory apiCategory,
            DeviceSettingsUICategory uiCategory,
            DeviceSettingsUISection uiSection)
        {
            XElement propertiesXml = gridXml.Element(PropertiesElementName);
            // A grid needs at least one column element.
            if (propertiesXml == null || !propertiesXml.HasElements)
            {
                throw new FormatException("<properties> expected for grid: " + gridXml);
            }
            int? supportId = GetOptionalIntAttributeValue(gridXml, SupportIdAttributeName);
            var props = new List<CommonPropertyInfo>();
            foreach (XElement propXml in propertiesXml.Elements())
            {
                // Column ids only have to parse as an int; unlike top-level ids, zero and negative
                // values pass, and any element name is accepted.
                int? propertyId = GetOptionalIntAttributeValue(propXml, PropertyIdAttributeName);
                if (!propertyId.HasValue)
                {
                    throw new FormatException("Property 'id' expected for element " + propXml);
                }
                // Columns get no password flags and no unit, and each reads its own sp attribute.
                CommonPropertyInfo prop = ParseProperty(propXml, propertyId.Value, gridId, apiCategory, uiCategory, uiSection);
                props.Add(prop);
            }
            return new CommonPropertyGridInfo(gridId, apiCategory, uiCategory, uiSection, supportId, props);
        }

        /// <summary>
        /// Returns null both when the attribute is absent and when its text is not an int; "12"
        /// gives 12, "12a" gives null.
        /// </summary>
        int? GetOptionalIntAttributeValue(XElement element, string attributeName)
        {
            XAttribute attr = element.Attribute(attributeName);
            if (attr != null)
            {
                int val = 0;
                if (int.TryParse(attr.Value, out val))
                    return val;
            }
            return null;
        }

        /// <summary>
        /// A whitespace-only value counts as missing; a present value is returned untrimmed.
        /// </summary>
        string GetRequiredAttributeValue(XElement element, string attributeName, int propertyId)
        {
            XAttribute attr = element.Attribute(attributeName);
            if (attr == null || string.IsNullOrWhiteSpace(attr.Value))
            {
                throw new FormatException(string.Format("'{0}' attribute not found or empty for element <{1}> of property {2}", attributeName, element.Name, propertyId));
            }
            return attr.Value;
        }

        /// <summary>
        /// Unlike GetRequiredAttributeValue, an empty value is returned as it is.
        /// </summary>
        string GetAttributeValue(XElement element, string attributeName)
        {
            XAttribute attr = element.Attribute(attributeName);
            return attr != null ? attr.Value : null;
        }

        /// <summary>
        /// No &lt;converter&gt; element means a default ConverterInfo.
        /// </summary>
        ConverterInfo GetConverterModel(XElement converterXml, int propertyId)
        {
            if (converterXml == null)
                return new ConverterInfo();
            var type = GetRequiredAttributeValue(converterXml, ConverterTypeAttributeName, propertyId);
            var msteValueType = GetAttributeValue(converterXml, "msteValue");
            MsteValueType msteType = MsteValueType.String;
            // msteValue is checked before the type, so an invalid msteValue throws even for types
            // that ignore it; if absent or blank it defaults to String.
            if (!string.IsNullOrWhiteSpace(msteValueType) && !Enum.TryParse(msteValueType, true, out msteType))
                throw new FormatException($"msteValue '{msteValueType}' out of range for property={propertyId}");

            // Type names compare exactly, so "map" is unsupported. Time, StringToInt and Array
            // read no values and ignore msteValue.
            switch (type)
            {
                case "Map":
                    var mapEntries = GetMapConverterValues(converterXml, propertyId);
                    return new MapConverter(mapEntries, msteType);
                case "OnOff":
                    // Only Number selects the API variant; every other msteValue gets the UI
                    // variant.
                    return msteType == MsteValueType.Number ? _onOffMsteApiConverter : _onOffMsteUiConverter;
                case "OnOffMsteTrueFalse":
                    return _onOffMsteTrueFalseConverter;
                case "Time":
                    return new TimeConverter();
                case "StringToInt":
                    return new StringToIntConverter();
                case "Array":
                    return new ArrayConverter();
                case "ArrayMap":
                    var arrayMapEntries = GetMapConverterValues(converterXml, propertyId);
                    return new ArrayMapConverter(arrayMapEntries, msteType);
            }
            // Reached only for an unknown type; the error is logged before it is thrown.
            string message = string.Format("Unsupported property converter type='{0}' for propertyId={1}", type, propertyId);
            log.LogError(message);
            throw new FormatException(message);
        }

        /// <summary>
        /// Collects the &lt;value&gt; children of a Map or ArrayMap converter in document order;
        /// other child elements are ignored, and with no &lt;value&gt; children the list is empty.
        /// </summary>
        IReadOnlyList<MapValue> GetMapConverterValues(XElement converterXml, int propertyId)
        {
            var entries = new List<MapValue>();
            foreach (var valueXml in converterXml.Elements(ConverterValueElementName))
            {
                string api = GetRequiredAttributeValue(valueXml, ConverterValueApiAttributeName, propertyId);
                string ui = GetRequiredAttributeValue(valueXml, ConverterValueUIAttributeName, propertyId);
                // mste is optional and stays null when absent.
                string mste = GetAttributeValue(valueXml, ConverterValueMsteAttributeName);
                List<MapValueWhen> when = null;
                //load when (for single spType (<=> "advanced") element)
                foreach(var whenXml in valueXml.Elements(ConverterValueWhen))
                {
                    // spType must be an integer from 0 to 255; byte.Parse throws FormatException
                    // for text and OverflowException for a value such as 256.
                    byte spType = byte.Parse(GetRequiredAttributeValue(whenXml, ConverterValueWhenSpType, propertyId));
                    string uiVal = GetRequiredAttributeValue(whenXml, ConverterValueUIAttributeName, propertyId);
                    // when stays null, not empty, for a value with no <when> children.
                    if (when == null)
                        when = new List<MapValueWhen>();
                    when.Add(new MapValueWhen(spType, uiVal));
                }
                entries.Add(new MapValue(api, ui, mste, when));
            }
            return entries;
        }

        /// <summary>
        /// Copies the main map before adding advanced entries, so the dictionary held by _data is
        /// left unchanged.
        /// </summary>
        private Dictionary<int, PropertyMapEntry> GetProperties()
        {
            Dictionary<int, PropertyMapEntry> dictionary = new Dictionary<int, PropertyMapEntry>(GetAllPropertiesMap());
            Dictionary<int, CommonPropertyInfo> advancedProps = GetAdvancedPropertyInfos();
            foreach (var prop in advancedProps)
            {
                // Add, not the indexer: an advanced id already present in the main map, grid
                // columns included, throws ArgumentException.
                dictionary.Add(prop.Key, prop.Value);
            }

            return dictionary;
        }

        /// <summary>
        /// Filters the merged table to single properties, dropping grid entries; every advanced
        /// entry is kept.
        /// </summary>
        private Dictionary<int, CommonPropertyInfo> GetBasicProperties()
        {
            Dictionary<int, CommonPropertyInfo> dictionary = new Dictionary<int, CommonPropertyInfo>();
            var allpro = properties.Value;
            foreach (var prop in allpro)
            {
                if (prop.Value is CommonPropertyInfo info)
                {
                    dictionary.Add(prop.Key, info);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Reads both encryption flags from the property element itself.
        /// </summary>
        private PasswordPropertyInfo GetPasswordPropertyInfo(XElement propertyElement)
        {
            bool encryptPassword = GetBooleanAttributeValue(propertyElement, EncryptPasswordAttributeName);
            bool encryptFilePassword = GetBooleanAttributeValue(propertyElement, EncryptFilePasswordAttributeName);
            return new PasswordPropertyInfo(encryptPassword, encryptFilePassword);
        }

        /// <summary>
        /// Absent or unparsable text gives false; bool.TryParse ignores case, so "TRUE" gives true
        /// and "yes" gives false.
        /// </summary>
        private bool GetBooleanAttributeValue(XElement propertyElement, string attributeName)
        {
            var encryptPasswordAttribute = propertyElement.Attribute(attributeName);
            bool encryptPassword;
            if (encryptPasswordAttribute == null || !bool.TryParse(encryptPasswordAttribute.Value, out encryptPassword))
            {
                return false;
            }
            return encryptPassword;
        }
    }
}
