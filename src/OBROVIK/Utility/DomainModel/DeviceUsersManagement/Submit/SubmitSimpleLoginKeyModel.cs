/*
 * Lists the simple login keys to add, edit and remove in one submit, as full SimpleLoginValue
 * entries. An added entry keeps Id at AutoId unless the payload sets one.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using SimpleLoginKeys;

    [DataContract(Name = "submitSimpleLoginKeyModel")]
    public class SubmitSimpleLoginKeyModel
    {
        [DataMember(Name = "addValues")]
        public List<SimpleLoginValue> AddValues { get; set; }

        [DataMember(Name = "editValues")]
        public List<SimpleLoginValue> EditValues { get; set; }

        [DataMember(Name = "removeValues")]
        public List<SimpleLoginValue> RemoveValues { get; set; }
    }
}
