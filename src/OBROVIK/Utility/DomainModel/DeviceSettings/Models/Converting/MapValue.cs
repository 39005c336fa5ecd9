/*
 * One row of a map table: an API value, its default UI label, optional Mste and custom UI values,
 * and optional spType-specific labels. GetUIValue picks the label for an spType, and HasUIValue
 * tests whether a label belongs to the row.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class MapValue
    {
        public MapValue(string apiValue, string uiValue, string msteValue = null, IReadOnlyList<MapValueWhen> whens = null, string customUiValue = null)
        {
            this.ApiValue = apiValue;
            this.UIValue = uiValue;
            this.MsteValue = msteValue;
            this.Whens = whens;
            this.CustomUiValue = customUiValue;
        }

        public string ApiValue { get; private set; }

        public string UIValue { get; private set; }

        public string MsteValue { get; private set; }

        public string CustomUiValue { get; private set; }

        public IReadOnlyList<MapValueWhen> Whens { get; private set; }

        public string GetUIValue(byte spType)
        {
            if (this.Whens != null)
            {
                // The first When whose SpType matches wins; with no match or no Whens the default
                // label is returned. For example, Whens {(2,"B")} give "B" for 2 and UIValue for
                // 3.
                foreach (var when in this.Whens)
                {
                    if (when.SpType == spType)
                    {
                        return when.UIValue;
                    }
                }
            }

            return this.UIValue;
        }

        /// <summary>
        /// Matches the default label or any When label, exactly and case-sensitively, whatever the
        /// spType.
        /// </summary>
        public bool HasUIValue(string uiValue)
        {
            if (this.UIValue == uiValue)
            {
                return true;
            }

            if (this.Whens != null)
            {
                foreach (var when in this.Whens)
                {
                    if (when.UIValue == uiValue)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", this.ApiValue, this.UIValue);
        }
    }
}
