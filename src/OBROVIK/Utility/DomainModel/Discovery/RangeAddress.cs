using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// An IP address range, both ends included.
    /// </summary>
    [DataContract(Name = "rangeAddress")]
    public class RangeAddress
    {
        [DataMember(Name = "startIp")]
        public string StartIp { get; set; }

        [DataMember(Name = "endIp")]
        public string EndIp { get; set; }
    }
}
