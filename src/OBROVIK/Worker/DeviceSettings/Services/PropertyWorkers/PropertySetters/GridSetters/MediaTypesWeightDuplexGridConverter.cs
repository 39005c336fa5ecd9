/*
 * Splits each row of the other-paper-attribute grid into two device values. The first pairs a
 * media type with a weight id, for OtherPaperMode2. The second, for rows that carry a duplex
 * column, pairs the same media type with "On" or "Off", for OtherPaperMode1. Each pair is a
 * two-item ArrayList, and the pairs are collected in row order. Weight text is mapped to a
 * property id through a fixed table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class MediaTypesWeightDuplexGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.OtherPaperAttributeGrid;

        /// <summary>
        /// Keys are the exact weight labels, case and spaces included. "Heavy 2" maps to
        /// OtherHeavyPaperMode2, and any label not listed throws KeyNotFoundException in Convert.
        /// </summary>
        private static readonly Dictionary<string, int> dictFenvevoToStr =
            new Dictionary<string, int>()
            {
                {"Light", (int)DeviceSettingsPropertyId.OtherLightPaperMode},
                {"Normal 1", (int)DeviceSettingsPropertyId.OtherPlainPaperMode1},
                {"Normal 2", (int)DeviceSettingsPropertyId.OtherPlainPaperMode2},
                {"Normal 3", (int)DeviceSettingsPropertyId.OtherPlainPaperMode3},
                {"Heavy 1", (int)DeviceSettingsPropertyId.OtherHeavyPaperMode1},
                {"Heavy 2", (int)DeviceSettingsPropertyId.OtherHeavyPaperMode2},
                {"Heavy 3", (int)DeviceSettingsPropertyId.OtherHeavyPaperMode3},
                {"Heavy 4", (int)DeviceSettingsPropertyId.OtherHeavyPaperMode4},
                {"Heavy 5", (int)DeviceSettingsPropertyId.OtherHeavyPaperMode5},
                {"Extra Heavy", (int)DeviceSettingsPropertyId.OtherExtraHeavyPaperMode},
            };
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                // Both ids are declared, but OtherPaperMode1 is written only when some row has a
                // duplex value.
                yield return (int)DeviceSettingsPropertyId.OtherPaperMode2;
                yield return (int)DeviceSettingsPropertyId.OtherPaperMode1;
            }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            var values = settings.Value as IEnumerable<DeviceSettingsValues>;
            if (values == null || !values.Any())
            {
                return null;
            }

            var result = new Dictionary<int, object>();

            var convertedList = new ArrayList();
            var convertedDuplexList = new ArrayList();
            foreach (var value in values)
            {
                var item = new ArrayList(2);
                // Unlike duplex, type and weight are read without a ContainsKey check, so each row
                // is expected to hold both.
                var dataBindingValue = value[(int)DeviceSettingsPropertyId.PapersGridMediaType];
                string dataStr = value[(int)DeviceSettingsPropertyId.PapersGridMediaWeight] as string;
                int convertedWeightType = dictFenvevoToStr[dataStr];
                item.Add(dataBindingValue);
                item.Add(convertedWeightType);
                convertedList.Add(item);

                if (value.ContainsKey((int)DeviceSettingsPropertyId.PapersGridDuplex))
                {
                    var duplexItem = new ArrayList(2);
                    duplexItem.Add(dataBindingValue);
                    // "Enable" becomes "On"; any other text, including "enable", and any null or
                    // non-string value become "Off".
                    duplexItem.Add(value[(int)DeviceSettingsPropertyId.PapersGridDuplex] as string == "Enable" ? "On" : "Off");
                    convertedDuplexList.Add(duplexItem);
                }
            }

            result.Add((int)DeviceSettingsPropertyId.OtherPaperMode2, convertedList);
            // An empty duplex list is left out rather than added empty, so the result then holds
            // only the OtherPaperMode2 entry.
            if (convertedDuplexList.Count != 0)
            {
                result.Add((int)DeviceSettingsPropertyId.OtherPaperMode1, convertedDuplexList);
            }
            return result;
        }
    }
}
