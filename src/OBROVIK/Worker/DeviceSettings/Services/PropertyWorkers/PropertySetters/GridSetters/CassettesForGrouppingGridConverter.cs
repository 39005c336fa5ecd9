/*
 * Turns the edited tray-group grid back into the nested list form the device controller takes for
 * its TrayGroups property. The grid id is the TrayGroups property number cast to the grid enum, so
 * the selector matches both by the same integer. Convert needs exactly three groups. Each group's
 * entries must hold string sequences, and their tray ids are flattened into one list per group.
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
    internal class CassettesForGrouppingGridConverter
        :IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId { 
            get
            {
                return (DeviceSettingsGridId)(int)PropertyId.TrayGroups;
            }
        }
            
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return (int)(PropertyId.TrayGroups);
            }
        }

        public Dictionary<int, object> Convert(
            KeyValuePair<int, object> weeklySettings)
        {
            
            var groupValue = weeklySettings.Value as IEnumerable<DeviceSettingsValues>;
            // Any count other than three gives null rather than a partial result, so no value is
            // sent.
            if ((groupValue == null) || 
                (groupValue.Count() != 3))
            {
                return null;
            }

            var result = new Dictionary<int, Object>();

            var groupArray = new ArrayList();

            foreach (var item in groupValue)
            {
                var oneGroup = new ArrayList();
                foreach (var cassette in item)
                {
                    var trayIds = cassette.Value as IEnumerable<string>;

                    // A single entry whose value is not a string sequence discards the whole
                    // conversion, including groups already built.
                    if (trayIds == null)
                    {
                        return null;
                    }

                    // For example, entries holding ["1","2"] and ["3"] become one group list
                    // ["1","2","3"], so the boundaries between entries are lost.
                    foreach (var trayId in trayIds)
                    {
                        oneGroup.Add(trayId)
;                    }

                }
                groupArray.Add(oneGroup);
            }

            // The output has one key, TrayGroups, whose value is an ArrayList of three ArrayLists
            // of tray id strings.
            result.Add((int)PropertyId.TrayGroups, groupArray);
            return result;
        }
    }
}
