/*
 * Converts a setting by looking values up in a table of MapValue entries, each pairing an API
 * value with a UI label, an optional Mste value and optional spType-specific labels. UI to API
 * takes the first entry that shows the UI text; API to UI takes the first entry with exactly that
 * API value and returns its label for the given spType. The Mste value set in the constructor
 * picks which column UiToMste returns and which one MsteToUi matches against.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters
{
    public class MapConverter : ConverterInfo
    {
        /// <summary>
        /// GetSupportedValue turns any of these labels into On and the OffSetOffValues label into
        /// Off.
        /// </summary>
        private static readonly string[] OffSetOnValues = new[] { "Each page", "Each set", "No" };
        private static readonly string[] OffSetOffValues = new[] { "Yes" };
        private static readonly string ProhibitSanitizationUsage = "Prohibit";
        private readonly bool _dependsOnSpType;

        public MapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
        {
            this.Values = values;
            this.Mste = mste;
            // Computed once: true if any entry has at least one When, so its UI label can vary
            // with spType.
            _dependsOnSpType = this.Values.Any(v => v.Whens != null && v.Whens.Count > 0);
        }

        public IReadOnlyList<MapValue> Values { get; private set; }

        public override bool DependsOnSpType
        {
            get
            {
                return _dependsOnSpType;
            }
        }

        public override string UiToApi(string uiValue)
        {
            // Matching goes through HasUIValue, so an spType-specific label also finds its entry;
            // an unknown label gives null.
            var mapValue = this.Values.FirstOrDefault(val => val.HasUIValue(uiValue));
            return mapValue == null ? null : mapValue.ApiValue;
        }

        public override object UiToMste(object uiValue)
        {
            var stringValue = uiValue == null ? null : uiValue.ToString();
            // With Mste set to Ui the table isn't consulted and the text only goes through
            // GetSupportedValue; otherwise the matched entry's ApiValue is returned for Api and
            // its MsteValue for any other setting.
            if (this.Mste == MsteValueType.Ui)
            {
                return GetSupportedValue(stringValue);
            }

            var mapValue = this.Values.FirstOrDefault(val => val.HasUIValue(stringValue));
            if (mapValue == null)
            {
                return null;
            }

            return this.Mste == MsteValueType.Api ? mapValue.ApiValue : mapValue.MsteValue;
        }

        public override string ApiToUi(string apiValue, byte spType)
        {
            var mapValue = this.Values.FirstOrDefault(val => val.ApiValue == apiValue);
            return mapValue == null ? null : mapValue.GetUIValue(spType);
        }

        public override string MsteToUi(object msteValue, byte spType = 0)
        {
            if (msteValue == null)
            {
                return null;
            }

            var stringMsteValue = msteValue.ToString();
            bool bValue;
            // Any text that bool.TryParse accepts, such as "true" or "False", maps straight to On
            // or Off before the table is used.
            if (Boolean.TryParse(stringMsteValue, out bValue))
            {
                return bValue ? "On" : "Off";
            }

            // If some entry carries one of these labels, matching is by API value ignoring case
            // and then by exact UI value; otherwise it is against the column Mste selects,
            // ignoring case.
            var UIValues = new[] { "Permit", "Job owner only", "Yes" };
            bool hasValidMapping = false;
            for (int i = 0; i < UIValues.Length; i++)
            {
                // Any entry carrying the UI label is enough, even when several share it.
                if (this.Values.Any(v => v.HasUIValue(UIValues[i])))
                {
                    hasValidMapping = true;
                    break;
                }
            }

            if (hasValidMapping)
            {
                // Example: with an entry whose API value is "PERMIT", an input of "permit" matches
                // here.
                var mapValue = this.Values.FirstOrDefault(val => val.ApiValue.ToLower() == stringMsteValue.ToLower());
                if (mapValue == null)
                {
                    mapValue = this.Values.FirstOrDefault(val => val.UIValue == stringMsteValue);
                }

                if (mapValue == null)
                {
                    return null;
                }

                return mapValue.GetUIValue(spType);
            }
            else
            {
                var mapValue = this.Values.FirstOrDefault(v =>
                {
                    string value = null;
                    switch (Mste)
                    {
                        case MsteValueType.Api:
                            value = v.ApiValue;
                            break;
                        case MsteValueType.Ui:
                            value = v.UIValue;
                            break;
                        case MsteValueType.Mste:
                            value = v.MsteValue;
                            break;
                        default:
                            // Thrown from inside FirstOrDefault, so it fires only when the table
                            // has at least one entry and Mste holds a value outside the three
                            // cases.
                            throw new InvalidOperationException(string.Format("Unexpected mste value type: {0}", Mste));
                    }

                    return stringMsteValue.ToLower() == value.ToLower();
                });

                return mapValue == null ? null : mapValue.GetUIValue(spType);
            }
        }

        public string UiToCustomUi(string uiValue)
        {
            // Returns the CustomUiValue of the first entry whose UI text equals the input exactly,
            // or the input itself when no entry matches or that entry has no custom value.
            return this.Values.FirstOrDefault(val => val.UIValue == uiValue)?.CustomUiValue ?? uiValue;
        }

        private string GetSupportedValue(string uiValue)
        {
            string supportedValue = uiValue;
            // PropMapEntry must be set before this runs. For Id 60041 only the Prohibit label
            // gives On, and every other value, null included, gives Off.
            if (this.PropMapEntry.Id == 60041)
            {
                if (ProhibitSanitizationUsage.Equals(uiValue)) //Show Prohibit sanitization in UI as On
                {
                    supportedValue = "On";
                }
                else
                {
                    supportedValue = "Off";
                }
            }
            else if (OffSetOnValues.Contains(uiValue))
            {
                supportedValue = "On";
            }
            else if (OffSetOffValues.Contains(uiValue))
            {
                supportedValue = "Off";
            }
            return supportedValue;
        }
    }
}
