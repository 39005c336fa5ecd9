/*
 * Reads the TrayGroups vector from the device and turns it into grid values. Each group gives one
 * row whose single cell is the UI conversion of that group's tray rows. Each tray row is a
 * one-cell row holding one converted tray id. This is the reverse direction of the tray-group grid
 * converter, which flattens these rows back into string lists. GetGroupsValues is internal static,
 * so code that already holds the raw ArrayList can call it without a controller.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.Constants;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class TrayGroupGridExtractor 
        : BaseGridExtractor, IGridPropertyExtractor
    {
        internal TrayGroupGridExtractor(
            IDeviceController controller, 
            DeviceSettingsUIConverter converter,
            Dictionary<int, PropertyMapEntry> propFromXml)
            : base(controller, converter, propFromXml)
        {
        }

        protected override List<DeviceSettingsValues> ExtractValues()
        {
            // A null vector from the controller is passed on as null, which the grid treats the
            // same as a failed read.
            var groupsResult = controller
                .GetVectorValue(
                    (int)PropertyId.TrayGroups,
                    logger);

            if (groupsResult == null)
            {
                return null;
            }

            return GetGroupsValues(groupsResult, converter, propFromXml);
        }

        internal static List<DeviceSettingsValues> GetGroupsValues(
            ArrayList groups, 
            DeviceSettingsUIConverter converter,
            Dictionary<int, PropertyMapEntry> propFromXml)
        {
            // Expects an ArrayList of ArrayLists of strings. The typed foreach loops cast every
            // element, so any other shape throws InvalidCastException. Extract catches that, but a
            // direct call to this method does not.
            var result = 
                new List<DeviceSettingsValues>();
            
            foreach (ArrayList group in groups)
            {
                var valuesInGroup = 
                    new List<DeviceSettingsValues>();
                
                // Each tray id is converted with the CassettesForGrouppingTrayID map entry. A
                // missing entry leaves a null cell, and the row is still added.
                foreach(string trayid in group)
                {
                    valuesInGroup
                    .Add(
                        new DeviceSettingsValues
                        {
                            {
                                (int)DeviceSettingsGridId.CassettesForGroupping,
                                converter.ConvertToUi(
                                    (int)DeviceSettingsGridId
                                        .CassettesForGrouppingTrayID,
                                    propFromXml,
                                    trayid)
                            }
                        });
                }

                // The inner row list is not an Int32, so it goes through the CassettesForGroupping
                // map entry's converter. For example, groups [["1","2"],["3"]] give two rows, the
                // first built from two tray rows.
                result
                .Add(
                    new DeviceSettingsValues
                    {
                        {
                            (int)DeviceSettingsGridId.CassettesForGroupping,
                            converter.ConvertToUi(
                                (int)DeviceSettingsGridId
                                    .CassettesForGroupping,
                                propFromXml,
                                valuesInGroup)
                        }

                    }
                );
            };

            // Row order follows the device's group order.
            return result;
        }

    }
}
