/*
 * Converts rows of the cassette media type grid into cassette and paper type string pairs, stored
 * under the controller's InputPaperType property. A value that is not a sequence of rows, or an
 * empty sequence, gives null. Otherwise each row adds one pair, in input order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{

    internal class CassettesMediaTypeGridConverter
        :IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId { 
            get
            {
                return DeviceSettingsGridId.CassettesMediaType;
            }
        }
            
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return (int)(PropertyId.InputPaperType);
            }
        }

        public Dictionary<int, object> Convert(
            KeyValuePair<int, object> settings)
        {
            
            var propValue = settings.Value as IEnumerable<DeviceSettingsValues>;
            // Returning null for an empty grid lets the caller skip the property instead of
            // sending an empty list.
            if ((propValue == null) || (!propValue.Any()))
            {
                return null;
            }

            var result = new Dictionary<int, Object>();

            var resultList =
                new List<KeyValuePair<string,string>>();
            
            foreach (var oneValue in propValue)
            {
                // Both cells are read by their grid column ids; a cell that is not a string
                // becomes null through the as cast, and the pair is still added.
                var cassette = 
                    oneValue[(int)(DeviceSettingsGridId.CassettesForMediaType_Cassette)] as string;
                var inputPaper = 
                    oneValue[(int)(DeviceSettingsGridId.CassettesForMediaType_MediaType)] as string;

                // A List is used rather than a dictionary, so two rows naming the same cassette
                // both survive as separate pairs.
                resultList.Add(
                    new KeyValuePair<string, string>(
                        cassette, 
                        inputPaper));
            }

            // The result maps InputPaperType to the pair list, for example two rows giving a list
            // of two pairs.
            result.Add(
                (int)PropertyId.InputPaperType, 
                resultList);
            return result;
        }
    }
}
