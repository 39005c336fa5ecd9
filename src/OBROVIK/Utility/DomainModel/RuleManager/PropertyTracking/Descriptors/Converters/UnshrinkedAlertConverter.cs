/*
 * Converts device alert lists to a JSON array of their decoded codes and back again. Input that is
 * not a device-alert list, including null, becomes an empty string rather than JSON.
 * ConvertFromString deserializes the JSON array text it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class UnshrinkedAlertConverter : IPropertyValueConverter
    {
        public object ConvertFromString(string value)
        {
            return JsonConvert.DeserializeObject<IEnumerable<DecodedAlert>>(value);
        }

        public string ConvertToString(object value)
        {
            IEnumerable<DecodedAlert> alert = null;
            if (value is IEnumerable<DeviceAlert>)
            {
                // Select is lazy, so the projection runs only when the serializer enumerates it.
                alert = (value as IEnumerable<DeviceAlert>).Select(a => a.DecodedCode);
            }

            if (alert == null)
            {
                return string.Empty;
            }

            return JsonConvert.SerializeObject(alert);
        }
    }
}
