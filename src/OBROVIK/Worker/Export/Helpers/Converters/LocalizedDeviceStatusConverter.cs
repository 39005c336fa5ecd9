/*
 * Maps each device status to the resource key of its status label; Init clears and refills Map,
 * and the converter passes throwExceptionIfNotFound as true to the base.
 */
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Worker.Export.Helpers.Converters
{
    public sealed class LocalizedDeviceStatusConverter : BaseMapConverter<DeviceStatus, StringKey>
    {
        /// <summary>
        /// The default pair repeats Off's own map entry, Off to FieldStatusErrorValue.
        /// </summary>
        public LocalizedDeviceStatusConverter() : this(DeviceStatus.Off, StringKey.FieldStatusErrorValue, true)
        {
        }

        public LocalizedDeviceStatusConverter(DeviceStatus defaultKey, StringKey defaultValue, bool throwExceptionIfNotFound)
            : base(defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        protected override void Init()
        {
            // As in the column converter, an exception from any Add is swallowed, and the entries
            // added before it stay in Map.
            try
            {
                Map.Clear();
                Map.Add(DeviceStatus.Dry, StringKey.DryStatus);
                Map.Add(DeviceStatus.Measurement, StringKey.Measurements);
                Map.Add(DeviceStatus.Low, StringKey.LowStatus);
                Map.Add(DeviceStatus.OK, StringKey.OKStatus);
                // Off is labelled with the status-error key rather than with a key named after
                // Off.
                Map.Add(DeviceStatus.Off, StringKey.FieldStatusErrorValue);
                Map.Add(DeviceStatus.Timer, StringKey.TimerStatus);
                Map.Add(DeviceStatus.SolarCharge, StringKey.SolarChargeStatus);
                Map.Add(DeviceStatus.MonitorOff, StringKey.MonitorOffStatus);
                Map.Add(DeviceStatus.Tamper, StringKey.TamperStatus);
                Map.Add(DeviceStatus.MagnetDetect, StringKey.MagnetDetectStatus);
                // From ExternalPower to SubmergedSensor, the keys carry no Status suffix.
                Map.Add(DeviceStatus.ExternalPower, StringKey.ExternalPower);
                Map.Add(DeviceStatus.VelocityError, StringKey.VelocityError);
                Map.Add(DeviceStatus.SubmergedSensor, StringKey.SubmergedSensor);
                Map.Add(DeviceStatus.Stagnation, StringKey.StagnationStatus);
                Map.Add(DeviceStatus.LowPressure, StringKey.LowPressureStatus);
                Map.Add(DeviceStatus.HighPressure, StringKey.HighPressureStatus);

            }
            catch (System.Exception)
            {
            }
        }
    }
}
