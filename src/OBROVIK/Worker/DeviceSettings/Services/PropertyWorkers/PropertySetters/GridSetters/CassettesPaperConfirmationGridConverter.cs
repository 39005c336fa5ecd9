/*
 * Converts rows of the cassette paper confirmation grid into InputPaperConfirmation objects,
 * stored under the controller's InputPaperConfirmation property. Null or empty input gives null.
 * Otherwise each row becomes one object, in input order, carrying the cassette cell and the paper
 * confirmation cell as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Constants;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{

    internal class CassettesPaperConfirmationGridConverter
        :IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId { 
            get
            {
                return DeviceSettingsGridId.CassettesPaperConfirmation;
            }
        }
            
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return (int)(PropertyId.InputPaperConfirmation);
            }
        }

        public Dictionary<int, object> Convert(
            KeyValuePair<int, object> settings)
        {
            
            var propValue = settings.Value as IEnumerable<DeviceSettingsValues>;
            // An empty grid gives null, so the caller sends nothing rather than an empty list.
            if ((propValue == null) || (!propValue.Any()))
            {
                return null;
            }

            var result = new Dictionary<int, Object>();

            var resultList =
                new List<InputPaperConfirmation>();
            
            foreach (var oneValue in propValue)
            {
                // The cassette cell is read with the same column id the media type grid uses, so
                // both grids must store the cassette under that key.
                var cassette = 
                    oneValue[(int)(DeviceSettingsGridId.CassettesForMediaType_Cassette)] as string;
                // A missing or non-string cell becomes null through the as cast, and the row is
                // still added with that null field.
                var paperconfValue = 
                    oneValue[(int)(DeviceSettingsGridId.CassettesPaperConfirmation_PaperConfirmation)] as string;

                // Each object is built from one row, so three grid rows give three confirmations.
                var 
                inputPaperConf = new InputPaperConfirmation() 
                {
                    Cassette = cassette,
                    Paperconfirmation = paperconfValue
                };

                resultList.Add(inputPaperConf);
            }

            // The whole list goes under the single InputPaperConfirmation key.
            result.Add(
                (int)PropertyId.InputPaperConfirmation, 
                resultList);
        return result;
        }
    }
}
