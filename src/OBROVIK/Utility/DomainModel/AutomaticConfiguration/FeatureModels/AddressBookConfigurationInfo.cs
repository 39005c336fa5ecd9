/*
 * Address book step of automatic configuration: the book to apply, its merging options and a
 * device id, serialized under the names shown.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.AddressBook;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "addressBookConfigurationInfo")]
    public class AddressBookConfigurationInfo
    {
        [DataMember(Name = "mergingOptions")]
        public MergingOptions MergingOptions { get; set; }

        [DataMember(Name = "addressBook")]
        public OBROVIK.Utility.DomainModel.AddressBook.AddressBook AddressBook { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }
}
