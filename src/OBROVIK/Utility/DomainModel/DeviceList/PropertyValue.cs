/*
 * Carries one column value of a device row: an integer id and its string value, serialized as "id"
 * and "value".
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [DataContract]
    public class PropertyValue
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
