/*
 * Holds a fixed, static set of six grid converters and resolves in both directions. A grid id key
 * leads to a converter's Convert output. A controller property id leads back to the grid id that
 * owns it. The first match wins, and no match gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters
{

    internal static class GridSettersSelector
    {
        /// <summary>
        /// The list is built once per process and shared by every call, so list order decides which
        /// converter wins when ids overlap.
        /// </summary>
        static List<IGridSettingsConverter> _gridsConverters =
            new List<IGridSettingsConverter>
            {
                new CassettesForGrouppingGridConverter(),
                new CassettesMediaTypeGridConverter(),
                new CassettesPaperConfirmationGridConverter(),
                new EmailReportGridConverter(),
                new MediaTypesWeightDuplexGridConverter(),
                new WeeklyTimerGridConverter()
            };

        internal static Dictionary<int, Object> CreatePropertyGridValue(KeyValuePair<int, Object> valueSetting)
        {
            // The key is compared as an int with each converter's grid id. A match can still give
            // null, because Convert returns null for input it rejects.
            var conv = _gridsConverters.FirstOrDefault(i => 
                    (int)i.GridPropertyId == valueSetting.Key);
            
            if (conv == null)
            {
                return null;
            }

            return conv.Convert(valueSetting) ;

        }

        internal static DeviceSettingsGridId? GetGridPropertyId(int propertyId)
        {
            // For example, (int)PropertyId.InputPaperType resolves to
            // DeviceSettingsGridId.CassettesMediaType through that converter's controller id list.
            var conv = _gridsConverters.FirstOrDefault(i => 
                    i.DeviceControllerPropertyIds.Contains(propertyId));

            if (conv == null)
            {
                return null;
            }

            return conv.GridPropertyId;
        }
    }
}
