/*
 * Translates values of the SearchColumnTypes in scope here into ColumnsTypes values and into the
 * DeviceList namespace's SearchColumnTypes, which is named in full. GetColumns turns a single
 * choice or AllColumns into an array of columns by calling GetColumn. GetColumn has no case for
 * AllColumns and relies on GetColumns to filter it out first. GetSearchExpressionColumn maps every
 * listed case one to one, AllColumns included.
 */
using System;
using System.Linq;
using OBROVIK.Utility.DomainModel.DeviceList;


namespace OBROVIK.Utility.DomainModel.DeviceList.Deprecated
{
    public static class SearchColumnTypesExtensions
    {
        /// <summary>
        /// For a single column, returns a one-element array; for example, Hostname gives
        /// [ColumnsTypes.Hostname]. For AllColumns, returns one entry for every other declared
        /// value, in Enum.GetValues order, which sorts by underlying value.
        /// </summary>
        public static ColumnsTypes[] GetColumns(this SearchColumnTypes searchColumn)
        {
            // AllColumns is removed before Select because GetColumn would throw for it; any other
            // declared value without a case in GetColumn would also make this expansion throw.
            return searchColumn == SearchColumnTypes.AllColumns
                ? Enum.GetValues(typeof(SearchColumnTypes)).Cast<SearchColumnTypes>().Where(c => c != SearchColumnTypes.AllColumns).Select(c => c.GetColumn()).ToArray()
                : new[] { searchColumn.GetColumn() };

        }

        /// <summary>
        /// Maps one column choice to its ColumnsTypes value; some target names differ in letter
        /// case, for example SystemFirmware maps to Systemfirmware.
        /// </summary>
        public static ColumnsTypes GetColumn(this SearchColumnTypes searchColumn)
        {
            switch (searchColumn)
            {
                case SearchColumnTypes.AssetNumber:
                    return ColumnsTypes.AssetNumber;
                case SearchColumnTypes.Description:
                    return ColumnsTypes.Description;
                case SearchColumnTypes.Hostname:
                    return ColumnsTypes.Hostname;
                case SearchColumnTypes.IPAddress:
                    return ColumnsTypes.IPAddress;
                case SearchColumnTypes.Location:
                    return ColumnsTypes.Location;
                case SearchColumnTypes.Modelname:
                    return ColumnsTypes.Modelname;
                case SearchColumnTypes.SerialNumber:
                    return ColumnsTypes.SerialNumber;
                case SearchColumnTypes.Tags:
                    return ColumnsTypes.Tags;
                case SearchColumnTypes.SystemFirmware:
                    return ColumnsTypes.Systemfirmware;
                case SearchColumnTypes.EngineFirmware:
                    return ColumnsTypes.EngineFirmware;
                case SearchColumnTypes.ScannerFirmware:
                    return ColumnsTypes.Scannerfirmware;
                case SearchColumnTypes.PanelFirmware:
                    return ColumnsTypes.Panelfirmware;
                // AllColumns, or any number cast to this type that matches no case, ends here and
                // throws ArgumentOutOfRangeException carrying the rejected value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }

        /// <summary>
        /// Unlike GetColumn, this method has an AllColumns case, so every listed member, AllColumns
        /// included, converts to the fully named DeviceList type without throwing.
        /// </summary>
        public static OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes GetSearchExpressionColumn(this SearchColumnTypes searchColumn)
        {
            switch (searchColumn)
            {
                case SearchColumnTypes.AllColumns:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.AllColumns;
                case SearchColumnTypes.AssetNumber:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.AssetNumber;
                case SearchColumnTypes.Description:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Description;
                case SearchColumnTypes.Hostname:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Hostname;
                case SearchColumnTypes.IPAddress:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.IPAddress;
                case SearchColumnTypes.Location:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Location;
                case SearchColumnTypes.Modelname:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Modelname;
                case SearchColumnTypes.SerialNumber:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.SerialNumber;
                case SearchColumnTypes.Tags:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Tags;
                case SearchColumnTypes.SystemFirmware:
                    // Shows the same spelling shift as GetColumn: SystemFirmware, ScannerFirmware
                    // and PanelFirmware map to members with a lowercase f, while EngineFirmware
                    // keeps its capital.
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Systemfirmware;
                case SearchColumnTypes.EngineFirmware:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.EngineFirmware;
                case SearchColumnTypes.ScannerFirmware:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Scannerfirmware;
                case SearchColumnTypes.PanelFirmware:
                    return OBROVIK.Utility.DomainModel.DeviceList.SearchColumnTypes.Panelfirmware;
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }
    }
}
