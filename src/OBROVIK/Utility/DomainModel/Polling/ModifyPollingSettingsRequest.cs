/*
 * Collects polling intervals per category from a request and records which categories the caller
 * set. Each setter stores its value and appends its category to a private list. That list follows
 * setter calls in order, including calls with null and repeated calls. IsValid checks the list and
 * the stored values, ToDictionary turns the values into a map, and GetPollingCategories exposes
 * the list.
 */
using OBROVIK.Utility.DomainModel.Polling.Enum;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Polling
{
    [DataContract(Name = "modifyPollingSettingsRequest")]
    public class ModifyPollingSettingsRequest
    {
        [DataMember(Name = "counterFrequency")]
        public int? CounterFrequency
        {
            get => counterFreq; set
            {
                counterFreq = value;
                PollingCategoriesSet.Add(PollingCategory.Counters);
            }
        }

        [DataMember(Name = "tonerLevelFrequency")]
        public int? TonerLevelFrequency
        {
            get => tonerFreq; set
            {
                tonerFreq = value;
                PollingCategoriesSet.Add(PollingCategory.TonerLevel);
            }
        }

        [DataMember(Name = "alertsFrequency")]
        public int? AlertsFrequency
        {
            get => alertsFreq; set
            {
                alertsFreq = value;
                PollingCategoriesSet.Add(PollingCategory.DeviceAlerts);
            }
        }

        [DataMember(Name = "deviceInformationFrequency")]
        public int? DeviceInformationFrequency
        {
            get => deviceInfoFreq; set
            {
                deviceInfoFreq = value;
                PollingCategoriesSet.Add(PollingCategory.DeviceInformation);
            }
        }

        [DataMember(Name = "deviceCertificateFrequency")]
        public int? DeviceCertificateFrequency
        {
            get => deviceCertificateFreq; set
            {
                deviceCertificateFreq = value;
                PollingCategoriesSet.Add(PollingCategory.DeviceCertificates);
            }
        }

        [DataMember(Name = "deviceUSBFrequency")]
        public int? UsbDeviceInfoFreq
        {
            get => usbDeviceInfoFreq; set
            {
                usbDeviceInfoFreq = value;
                PollingCategoriesSet.Add(PollingCategory.UsbDeviceInfo);
            }
        }

        /// <summary>
        /// This is a List, not a set, so setting one property twice adds its category twice.
        /// </summary>
        private List<PollingCategory> PollingCategoriesSet = new List<PollingCategory>();

        private int? counterFreq;

        private int? tonerFreq;

        private int? alertsFreq;

        private int? deviceInfoFreq;

        private int? deviceCertificateFreq;

        private int? usbDeviceInfoFreq;

        /// <summary>
        /// Returns null unless counters, toner level, alerts and device information all have
        /// values; certificate and USB intervals are added only when present. For example, counter
        /// 60, toner 120, alerts 30 and info 240 with nothing else give four entries.
        /// </summary>
        public Dictionary<PollingCategory, int> ToDictionary()
        {
            if (!CounterFrequency.HasValue || !TonerLevelFrequency.HasValue || !AlertsFrequency.HasValue || !DeviceInformationFrequency.HasValue)
            {
                return null;
            }

            Dictionary<PollingCategory, int> dictionary = new Dictionary<PollingCategory, int>();
            dictionary.Add(PollingCategory.Counters, CounterFrequency.Value);
            dictionary.Add(PollingCategory.DeviceAlerts, AlertsFrequency.Value);
            dictionary.Add(PollingCategory.DeviceInformation, DeviceInformationFrequency.Value);
            dictionary.Add(PollingCategory.TonerLevel, TonerLevelFrequency.Value);
            if (DeviceCertificateFrequency.HasValue)
            {
                dictionary.Add(PollingCategory.DeviceCertificates, DeviceCertificateFrequency.Value);
            }

            if (UsbDeviceInfoFreq.HasValue)
            {
                dictionary.Add(PollingCategory.UsbDeviceInfo, UsbDeviceInfoFreq.Value);
            }

            return dictionary;
        }

        /// <summary>
        /// Returns the internal list itself, so later setter calls show up in what the caller
        /// holds.
        /// </summary>
        public IEnumerable<PollingCategory> GetPollingCategories()
        {
            return PollingCategoriesSet;
        }

        /// <summary>
        /// Returns false when any given interval is zero or negative; otherwise returns true only
        /// if some property was set. For example, nothing set gives false. Only USB at 30 gives
        /// true, although ToDictionary would then return null.
        /// </summary>
        public bool IsValid()
        {
            if (!new List<int?> { counterFreq, tonerFreq, alertsFreq, deviceInfoFreq, deviceCertificateFreq, usbDeviceInfoFreq }.Any(x => x.HasValue && x.Value <= 0))
            {
                return PollingCategoriesSet.Count != 0;
            }

            return false;
        }
    }
}
