/*
 * Serializable one-touch key that points at an address-book entry through AddressId and
 * AddressType, with its own number and an optional display name. It uses the same -1 new-id rule
 * and BackupId step as groups. Its clone is shallow, which copies it fully because every member is
 * a value type or a string.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract(Name = "oneTouchKey")]
    public class OneTouchKeyValue : IAddressBookItem
    {
        /// <summary>
        /// A mutable static field rather than a constant, so assigning it changes the starting Id
        /// of keys created afterwards.
        /// </summary>
        public static int DefaultNewId = -1;

        private static readonly AddressBookEntryType type = AddressBookEntryType.OneTouchKey;

        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; } = DefaultNewId;

        [DataMember(Name = "displayName")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName { get; set; }

        [DataMember(Name = "addressId")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSID_LABEL")]
        public int AddressId { get; set; }

        [DataMember(Name = "addressType")]
        [Required]
        [Range(1, 6)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ADDRESSTYPE_LABEL")]
        public OneTouchAddressType AddressType { get; set; }

        /// <summary>
        /// Unlike IdOld in groups, this starts at 0, not -1.
        /// </summary>
        [DataMember(Name = "oldNumber")]
        public int IdOld { get; set; }

        [IgnoreDataMember]
        public int SubmittedId { get; set; }

        /// <summary>
        /// Held on each instance and starts at the OneTouchKey default.
        /// </summary>
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        [IgnoreDataMember]
        public AddressBookEntryType Type { get; set; } = type;

        public OneTouchKeyValue GetTypedClone()
        {
            return (OneTouchKeyValue) MemberwiseClone();
        }

        public static AddressBookEntryType GetDefaultType() => type;

        public void BackupId()
        {
            SubmittedId = Id;
        }
    }
}
