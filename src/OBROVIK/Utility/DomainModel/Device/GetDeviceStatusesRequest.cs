/*
 * Carries a device status query: the ids of the devices and the columns to return, serialized as
 * getDeviceStatusesRequest with the member names deviceIds and columns.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceList;

namespace OBROVIK.Utility.DomainModel.Device
{
    [DataContract(Name = "getDeviceStatusesRequest")]
    public class GetDeviceStatusesRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        public GetDeviceStatusesRequest() { }
    }
}
