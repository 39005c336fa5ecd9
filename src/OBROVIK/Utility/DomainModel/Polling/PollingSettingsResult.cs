/*
 * Reports the polling interval for each category, with optional request rates per hour, built from
 * a map of category to interval.
 */
using OBROVIK.Utility.DomainModel.Polling.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Polling
{
    [DataContract(Name = "pollingSettingsResult")]
    public class PollingSettingsResult
    {

        /// <summary>
        /// The parameterless constructor leaves every interval at zero and every rate null.
        /// </summary>
        public PollingSettingsResult() { }

        /// <summary>
        /// Reads five categories from the map and uses zero for any that are missing; other keys,
        /// such as DeviceCertificates, are ignored. For example, a map holding only Counters 60
        /// gives CounterFrequency 60 and zero for the rest. The three rates stay null unless
        /// passed.
        /// </summary>
        public PollingSettingsResult(Dictionary<PollingCategory, int> intervalDictionary, double? estimate = default, double? optimal = default, double? maximum = default)
        {
            AlertsFrequency = intervalDictionary.ContainsKey(PollingCategory.DeviceAlerts) ? intervalDictionary[PollingCategory.DeviceAlerts] : 0;
            CounterFrequency = intervalDictionary.ContainsKey(PollingCategory.Counters) ? intervalDictionary[PollingCategory.Counters] : 0;
            DeviceInformationFrequency = intervalDictionary.ContainsKey(PollingCategory.DeviceInformation) ? intervalDictionary[PollingCategory.DeviceInformation] : 0;
            TonerLevelFrequency = intervalDictionary.ContainsKey(PollingCategory.TonerLevel) ? intervalDictionary[PollingCategory.TonerLevel] : 0;
            UsbDeviceInfoFreq = intervalDictionary.ContainsKey(PollingCategory.UsbDeviceInfo) ? intervalDictionary[PollingCategory.UsbDeviceInfo] : 0;
            EstimatedRequestsPerHour = estimate;
            OptimalRequestsPerHour = optimal;
            MaximumRequestsPerHour = maximum;
        }

        [DataMember(Name = "counterFrequency")]
        public int CounterFrequency { get; set; }

        [DataMember(Name = "tonerLevelFrequency")]
        public int TonerLevelFrequency { get; set; }

        [DataMember(Name = "alertsFrequency")]
        public int AlertsFrequency { get; set; }

        /// <summary>
        /// Serialized as usbDeviceInfoFrequency, while the request type uses deviceUSBFrequency for
        /// the same category.
        /// </summary>
        [DataMember(Name = "usbDeviceInfoFrequency")]
        public int UsbDeviceInfoFreq { get; set; }

        [DataMember(Name = "deviceInformationFrequency")]
        public int DeviceInformationFrequency { get; set; }

        [DataMember(Name = "estimatedRequestsPerHour")]
        public double? EstimatedRequestsPerHour { get; set; }

        [DataMember(Name = "optimalRequestsPerHour")]
        public double? OptimalRequestsPerHour { get; set; }

        [DataMember(Name = "maximumRequestsPerHour")]
        public double? MaximumRequestsPerHour { get; set; }
    }
}
