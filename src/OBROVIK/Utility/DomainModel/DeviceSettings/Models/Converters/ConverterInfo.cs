/*
 * Base converter that moves a setting value between three forms, API, UI and Mste; every method
 * here returns the value as text without changing it. Subclasses override the string-level methods
 * to change the mapping. The XML-level overloads wrap them: reading takes an element's text,
 * converts it and adds it to DeviceSettingsValues under the property's id, and writing converts
 * each string and appends it under the given path through AddStringValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters
{
    public class ConverterInfo
    {
        public PropertyMapEntry PropMapEntry { get; set; }

        public MsteValueType Mste { get; protected set; }

        /// <summary>
        /// False here; subclasses return true when their UI text varies with the spType byte passed
        /// to ApiToUi and MsteToUi.
        /// </summary>
        public virtual bool DependsOnSpType
        {
            get
            {
                return false;
            }
        }

        public virtual void ApiToUi(XElement valueElement, DeviceSettingsValues values, CommonPropertyInfo property, byte spType)
        {
            if (valueElement == null)
            {
                throw new ArgumentNullException("valueElement");
            }

            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            var uiValue = ApiToUi(valueElement.Value, spType);
            // The last argument passes whether the property's MaxMultipleValues is above zero.
            values.Add(uiValue, property.Id, property.MaxMultipleValues > 0);
        }

        /// <summary>
        /// Accepts one string or a sequence of strings; each item of a sequence becomes its own
        /// element at the same path, and any other input, including null, adds nothing.
        /// </summary>
        public virtual void UiToApi(object stringOrListValue, XElement baseElement, IReadOnlyList<string> xPathElements)
        {
            if (stringOrListValue is string)
            {
                var apiValue = UiToApi((string)stringOrListValue);
                baseElement.AddStringValue(xPathElements, apiValue);
            }
            else if (stringOrListValue is IEnumerable<string>)
            {
                var stringValues = (IEnumerable<string>)stringOrListValue;
                foreach (var stringValue in stringValues)
                {
                    var apiValue = UiToApi(stringValue);
                    baseElement.AddStringValue(xPathElements, apiValue);
                }
            }
        }

        public virtual string UiToApi(string uiValue)
        {
            return uiValue;
        }

		public virtual object UiToMste(object uiValue)
        {
            return uiValue == null ? (object)null : uiValue.ToString();
        }

        public virtual string ApiToUi(string apiValue, byte spType)
        {
            return apiValue;
        }

		public virtual string MsteToUi(object msteValue, byte spType = 0)
        {
		    return msteValue == null ? null : msteValue.ToString();
        }
    }
}
