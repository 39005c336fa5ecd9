/*
 * Converts device status values to and from text. Outward it uses ToString. Inward it maps three
 * numeric strings to members explicitly and otherwise falls back to Enum.Parse, which accepts
 * member names or numbers and throws for empty or unmatched names.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class StatusConverter : IPropertyValueConverter
    {
        public object ConvertFromString(string value)
        {
            if (value == "2048")
            {
                return DeviceStatus.NotConnected;
            }
            if (value == "1024")
            {
                return DeviceStatus.Offline;
            }
            if (value == "4096")
            {
                return DeviceStatus.NeedsAttention;
            }
            return Enum.Parse(typeof(DeviceStatus),value);
        }

        public string ConvertToString(object value)
        {
            return value.ToString();
        }
    }
}
