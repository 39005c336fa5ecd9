/*
 * A limit on a text value, made of a length and a character set, each serialized under its
 * lower-camel wire name.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    [DataContract(Name = "dataConstraint")]
    public sealed class DataConstraint
    {
        [DataMember(Name = "length")]
        public int Length { get; set; }

        [DataMember(Name = "characterSet")]
        public string CharacterSet { get; set; }
    }
}
