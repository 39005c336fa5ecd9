using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// One page of device rows plus the total count across all pages, which the client needs to
    /// work out the page count.
    /// </summary>
    [DataContract(Name = "devicePage")]
    public class DevicePage
    {
        /// <summary>
        /// List of devices that belong to a given page
        /// </summary>
        [DataMember(Name = "rows")]
        public IEnumerable<DeviceRow> Rows { get; set; }

        /// <summary>
        /// Number of all devices
        /// </summary>
        [DataMember(Name = "totalNumber")]
        public int TotalNumber { get; set; }
    }


    /// <summary>
    /// A view name paired with the number of devices it holds.
    /// </summary>
    [DataContract]
    public class DeviceViewInfo
    {
        [DataMember(Name = "viewName")]
        public string ViewName { get; set; }

        [DataMember(Name = "numberOfDevices")]
        public int NumberOfDevices { get; set; }
    }
}
