/*
 * Maps each device-list column type to the resource string key of its column header. Init clears
 * Map and adds one entry per column, and the base class resolves lookups from it. Unlike the two
 * format converters, this converter passes throwExceptionIfNotFound as true to the base.
 */
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Worker.Export.Helpers.Converters
{
    public sealed class LocalizedColumnTypeConverter : BaseMapConverter<ColumnsTypes, StringKey>
    {
        /// <summary>
        /// Parameterless form: the default key is DeviceName and the default value is
        /// TelemetryNotAvailable, the same key the map gives the Telemetry N/A column.
        /// </summary>
        public LocalizedColumnTypeConverter() : this(ColumnsTypes.DeviceName, StringKey.TelemetryNotAvailable, true)
        {
        }

        /// <summary>
        /// Lets a caller choose the default pair and whether an unmatched key should throw; all
        /// three values go straight to the base.
        /// </summary>
        public LocalizedColumnTypeConverter(ColumnsTypes defaultKey, StringKey defaultValue, bool throwExceptionIfNotFound)
            : base(defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        /// <summary>
        /// Clearing first means a repeated call starts from an empty map.
        /// </summary>
        protected override void Init()
        {
            // If any Add throws, the empty catch swallows it, and Map keeps only the entries added
            // before that point, with nothing logged.
            try
            {
                Map.Clear();
                // Keys and values are paired by meaning, not by name, so a column's label key
                // cannot be derived from its enum name: Status uses FieldStatusPlural and
                // DeviceType uses FieldDeviceTypeValue.
                Map.Add(ColumnsTypes.DeviceName, StringKey.FieldDeviceName); //Device Name (Default)
                Map.Add(ColumnsTypes.LocationName, StringKey.FieldLocationName); //Location Name (Default)
                Map.Add(ColumnsTypes.LastUpdated, StringKey.FieldLastUpdatedValue); //Last Updated (Default)
                Map.Add(ColumnsTypes.LastReported, StringKey.FieldLastReportedValue); //Last Reported (Default)
                Map.Add(ColumnsTypes.DeviceType, StringKey.FieldDeviceTypeValue); //Device Type (Default)
                Map.Add(ColumnsTypes.Latitude, StringKey.LabelLatitudeCoordinate); //Latitude Coordinate (Default)
                Map.Add(ColumnsTypes.Longitude, StringKey.LabelLongitudeCoordinate); //Longitude Coordinate (Default)
                Map.Add(ColumnsTypes.Status, StringKey.FieldStatusPlural); //Device Status (Default)
                Map.Add(ColumnsTypes.TelemetryNotAvailable, StringKey.TelemetryNotAvailable); //"Telemetry N/A" Column Title
                Map.Add(ColumnsTypes.SingleValueMetrics, StringKey.SingleValueMetrics); //Single value metrics
                Map.Add(ColumnsTypes.Percentage, StringKey.Percentage); //Percentage
                Map.Add(ColumnsTypes.Numerical, StringKey.Numerical); //Number
                Map.Add(ColumnsTypes.OutputHierarchy, StringKey.FieldHierarchyOutput); //Output Hierarchy (Default)
                Map.Add(ColumnsTypes.BlockHierarchy, StringKey.FieldHierarchyBlock); //Block Hierarchy (Default)
                Map.Add(ColumnsTypes.Weight, StringKey.Weight); //Weight
                Map.Add(ColumnsTypes.ConnectedAssetsCount, StringKey
                    .ConnectedAssetsCountValue); //Connected Assets Count
                Map.Add(ColumnsTypes.AssociatedAssets, StringKey.FieldConnectedAssets); //Associated Assets
                // The date and modem columns use resource keys named the same as the column,
                // except InstallDate, which uses FieldInflowInstallDate.
                Map.Add(ColumnsTypes.InstallDate, StringKey.FieldInflowInstallDate);
                Map.Add(ColumnsTypes.InflowPlantDate, StringKey.InflowPlantDate);
                Map.Add(ColumnsTypes.LastMeasurementDate, StringKey.LastMeasurementDate);
                Map.Add(ColumnsTypes.LastCalibrationDate, StringKey.LastCalibrationDate);
                Map.Add(ColumnsTypes.ModemSerialNumber, StringKey.ModemSerialNumber);
                Map.Add(ColumnsTypes.ModemModel, StringKey.ModemModel);
                Map.Add(ColumnsTypes.ModemFirmwareVersion, StringKey.ModemFirmwareVersion);
                Map.Add(ColumnsTypes.RemainingBatteryHealth, StringKey.LabelRemainingBatteryHealth); //Remaining Battery & Health
                Map.Add(ColumnsTypes.BackupBatteryVoltage, StringKey.BackupBatteryVoltage);
                Map.Add(ColumnsTypes.RegulatorTemperature, StringKey.RegulatorTemperature);
                Map.Add(ColumnsTypes.MaxMemoryEntries, StringKey.MaxMemoryEntries);
                Map.Add(ColumnsTypes.MaxMemoryHours, StringKey.MaxMemoryHours);
                Map.Add(ColumnsTypes.MaxMemoryYears, StringKey.MaxMemoryYears);
                Map.Add(ColumnsTypes.RemainingTime, StringKey.RemainingTime);
                // These two enum members spell lastMeasurement with a lower-case l, while their
                // resource keys use LastMeasurement.
                Map.Add(ColumnsTypes.TimeOfFlightlastMeasurement, StringKey.TimeOfFlightLastMeasurement);
                Map.Add(ColumnsTypes.AmbientLightlastMeasurement, StringKey.AmbientLightLastMeasurement);
                Map.Add(ColumnsTypes.BatteryVoltage, StringKey.LabelBatteryVoltage);
                Map.Add(ColumnsTypes.Temperature, StringKey.LabelTemperature);

                // The pressure, data-transmission and communication-error columns map to keys with
                // different names: TransducerPressure, DataTransmission and CommunicationErrors.
                Map.Add(ColumnsTypes.Pressure, StringKey.TransducerPressure);
                Map.Add(ColumnsTypes.DataTransmissionFrequency, StringKey.DataTransmission);
                Map.Add(ColumnsTypes.PressureEvents, StringKey.PressureEvents);
                Map.Add(ColumnsTypes.TempEvents, StringKey.TempEvents);
                Map.Add(ColumnsTypes.CommErrors, StringKey.CommunicationErrors);
                // Twelve ultrasonic bar entries follow, one for each bar (left, center, right,
                // backup) and each statistic (min, max, mean), each mapped to the matching
                // upper-case Label key.
                Map.Add(ColumnsTypes.LeftUltrasonicBarMin, StringKey.LabelULTRASONICLEFTMIN);
                Map.Add(ColumnsTypes.LeftUltrasonicBarMax, StringKey.LabelULTRASONICLEFTMAX);
                Map.Add(ColumnsTypes.LeftUltrasonicBarMean, StringKey.LabelULTRASONICLEFTMEAN);
                Map.Add(ColumnsTypes.CenterUltrasonicBarMin, StringKey.LabelULTRASONICCENTERMIN);
                Map.Add(ColumnsTypes.CenterUltrasonicBarMax, StringKey.LabelULTRASONICCENTERMAX);
                Map.Add(ColumnsTypes.CenterUltrasonicBarMean, StringKey.LabelULTRASONICCENTERMEAN);
                Map.Add(ColumnsTypes.RightUltrasonicBarMin, StringKey.LabelULTRASONICRIGHTMIN);
                Map.Add(ColumnsTypes.RightUltrasonicBarMax, StringKey.LabelULTRASONICRIGHTMAX);
                Map.Add(ColumnsTypes.RightUltrasonicBarMean, StringKey.LabelULTRASONICRIGHTMEAN);
                Map.Add(ColumnsTypes.BackupUltrasonicBarMin, StringKey.LabelULTRASONICBACKUPMIN);
                Map.Add(ColumnsTypes.BackupUltrasonicBarMax, StringKey.LabelULTRASONICBACKUPMAX);
                Map.Add(ColumnsTypes.BackupUltrasonicBarMean, StringKey.LabelULTRASONICBACKUPMEAN);
                // The last three entries cover pressure and temperature extremes, each mapped to a
                // Label-prefixed key.
                Map.Add(ColumnsTypes.MaxPressure, StringKey.LabelMaxPressure);
                Map.Add(ColumnsTypes.MinimumPressure, StringKey.LabelMinimumPressure);
                Map.Add(ColumnsTypes.MaximumTemperature, StringKey.LabelMaximumTemperature);
            }
            catch (System.Exception)
            {

            }
        }
    }
}
