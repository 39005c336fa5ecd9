/*
 * Converts external fax address book search settings between UI values and
 * EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY arrays, reading and writing fields by name through
 * reflection. Initialize must run first: it keeps the KMWS property, whose ID selects which search
 * field Ui2Vo writes, and builds a map of dotted "property" attributes. Vo2Ui follows each mapping
 * from an outer collection to an inner field. Reads go through GetPropertyValue, which honours
 * XxxSpecified flags, and errors within a step are swallowed so that the entries that do convert
 * are still returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    class ExtFaxSearchAddressBookConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Suffix of the flag property that says whether a value field holds data.
        /// </summary>
        private const string SPECIFIED = "Specified";
        private KmwsDeviceController.KmwsProperty kmwsProperty;
        /// <summary>
        /// Outer property name mapped to inner field name, split from attributes like
        /// "outer.inner".
        /// </summary>
        private Dictionary<string, string> properties;

        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            // Recreated on every call, so earlier mappings are discarded.
            properties = new Dictionary<string, string>();
            this.kmwsProperty = kmwsProperty;
            for (int i = 0; i < convertorData.Count; i++)
            {
                try
                {
                    // A node lacking the "property" attribute throws and is skipped by the catch.
                    string[] propertyParts = convertorData[i].Attributes.GetNamedItem("property").Value.Split('.');
                    AddToProperties(propertyParts);
                }
                catch (Exception)
                {
                }
            }
        }

        public object Ui2Vo(object value)
        {
            List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY> listDirectorySetting = new List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY>();
            List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY> listSearchEntry = new List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY>();
            // Null when the ID is not one of the three handled below; the switch then leaves the
            // search entry unwritten.
            string property = GetKmwsPropertyName(kmwsProperty.ID);
            foreach (object item in value as IEnumerable)
            {
                EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY searchEntry = new EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY();
                EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY directorySetting = new EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY();
                switch (kmwsProperty.ID)
                {
                    case 10442:
                    case 10443:
                    case 10444:
                        // The UI item is stored whole in the field chosen by the ID, e.g. ID 10444
                        // sets search_result.
                        searchEntry.GetType().GetProperty(property).SetValue(searchEntry, item, null);
                        listSearchEntry.Add(searchEntry);
                        break;
                }
                // One setting entry per UI item. Clearing after ToArray limits each to at most one
                // search entry, or none when the ID is unhandled. Three UI items give three
                // setting entries.
                directorySetting.search_information_setting = listSearchEntry.ToArray();
                listSearchEntry.Clear();
                listDirectorySetting.Add(directorySetting);
            }
            return listDirectorySetting.ToArray();
        }

        private void AddToProperties(string[] propertyParts)
        {
            // Only exactly two non-empty dot-separated parts are kept; if the first part repeats,
            // the earliest mapping stays.
            if (propertyParts.Length == 2 &&
                !string.IsNullOrEmpty(propertyParts[0]) &&
                !string.IsNullOrEmpty(propertyParts[1]))
            {
                if (!properties.ContainsKey(propertyParts[0]))
                {
                    properties.Add(propertyParts[0], propertyParts[1]);
                }
            }
        }

        /// <summary>
        /// An enumerable value yields an ArrayList with one slot per item: the property, or null if
        /// its Specified flag is false. A single object yields the property or null. Any exception,
        /// including a missing property or a null value, gives null.
        /// </summary>
        private object GetPropertyValue(object value, string propertyName)
        {
            try
            {
                if (value is IEnumerable)
                {
                    ArrayList values = new ArrayList();
                    foreach (object item in value as IEnumerable)
                    {
                        string specifiedPropertyName = propertyName + SPECIFIED;
                        PropertyInfo property = item.GetType().GetProperty(propertyName);
                        PropertyInfo propertySpecified = item.GetType().GetProperty(specifiedPropertyName);
                        bool isSpecified = true;
                        if (propertySpecified != null)
                        {
                            // The flag is a bool, whose ToString text "True" or "False" parses
                            // back with bool.Parse.
                            isSpecified = bool.Parse(propertySpecified.GetValue(item, null).ToString());
                        }
                        if (isSpecified)
                        {
                            values.Add(property.GetValue(item, null));
                        }
                        else
                        {
                            values.Add(null);
                        }
                    }
                    return values;
                }

                else
                {
                    string specifiedPropertyName = propertyName + SPECIFIED;
                    PropertyInfo property = value.GetType().GetProperty(propertyName);
                    PropertyInfo propertySpecified = value.GetType().GetProperty(specifiedPropertyName);
                    bool isSpecified = true;
                    if (propertySpecified != null)
                    {
                        isSpecified = bool.Parse(propertySpecified.GetValue(value, null).ToString());
                    }
                    if (isSpecified)
                    {
                        return property.GetValue(value, null);
                    }
                }
            }
            catch
            {
                return null;
            }
            return null;
        }

        private string GetKmwsPropertyName(int propertyId)
        {
            switch (propertyId)
            {
                case 10442: return "item_name";
                case 10443: return "ldap_parameter";
                case 10444: return "search_result";
            }
            return null;
        }

        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }
            ArrayList result = new ArrayList();
            bool isFilled = false;
            foreach (KeyValuePair<string, string> kvp in properties)
            {
                try
                {
                    // Reads the outer field from every element of value, giving one slot per
                    // element.
                    object subValues = GetPropertyValue(value, kvp.Key);
                    ArrayList details = subValues as ArrayList;
                    if (subValues != null)
                    {
                        // Reads at most four slots. Fewer slots make details[i] throw, and the
                        // catch abandons this key but keeps earlier results. Null slots come back
                        // from GetPropertyValue as null and are skipped.
                        for (int i = 0; i < 4; i++)
                        {
                            object resultValue = GetPropertyValue(details[i], kvp.Value);
                            if (resultValue != null)
                            {
                                // Only a collection in details[i] produces an ArrayList here; the
                                // inner field of its first element is used, and other shapes throw
                                // into the catch.
                                ArrayList finalValue = resultValue as ArrayList;
                                result.Add(finalValue[0].ToString());
                                isFilled = true;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // An ErrorResult replaces the list when no key yielded any value.
            if (!isFilled)
            {
                return new ErrorResult(33685513);
            }
            return result;
        }
    }
}
