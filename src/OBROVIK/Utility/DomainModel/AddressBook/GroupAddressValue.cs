/*
 * Serializable address-book group: a numbered entry with display names and five arrays of member
 * ids, one for each of FTP, SMB, fax, mail and internet fax. A new group carries Id -1 until it is
 * numbered. BackupId copies Id into SubmittedId, which is not serialized. Equality compares the
 * id, the names and the member arrays in order. Cloning copies every array, so members changed on
 * a clone leave the source untouched.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    [DataContract(Name = "group")]
    public class GroupAddressValue : IEquatable<GroupAddressValue>, IAddressBookItem
    {
        /// <summary>
        /// Id of a group that has not been numbered yet, and also the starting value of IdOld.
        /// </summary>
        public const int DefaultNewId = -1;

        private const AddressBookEntryType DefaultType = AddressBookEntryType.Group;

        [DataMember(Name = "number")]
        [Required]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_ID_LABEL")]
        public int Id { get; set; } = DefaultNewId;

        [DataMember(Name = "oldNumber")]
        public int IdOld { get; set; } = DefaultNewId;

        /// <summary>
        /// Not serialized, and holds Id as it was at the last BackupId call.
        /// </summary>
        [IgnoreDataMember]
        public int SubmittedId { get; set; }

        [DataMember(Name = "displayName")]
        [Required]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAME_LABEL")]
        public string DisplayName { get; set; } = string.Empty;

        [DataMember(Name = "displayNameKana")]
        [StringLength(64)]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_DISPLAYNAMEKANA_LABEL")]
        public string DisplayNameKana { get; set; } = string.Empty;

        /// <summary>
        /// Starts as an empty array rather than null, so Equals and GetTypedClone work on a newly
        /// built group. The other four member arrays start the same way.
        /// </summary>
        [DataMember(Name = "ftpContacts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFTP_LABEL")]
        public int[] IdFTP { get; set; } = new int[0];

        [DataMember(Name = "smbContacts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDSMB_LABEL")]
        public int[] IdSMB { get; set; } = new int[0];

        [DataMember(Name = "faxContacts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDFAX_LABEL")]
        public int[] IdFAX { get; set; } = new int[0];

        [DataMember(Name = "mailContacts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDMAIL_LABEL")]
        public int[] IdMail { get; set; } = new int[0];

        [DataMember(Name = "iFaxContacts")]
        [LocalizationKey("LBL_WIZARD_MULTISET-STEP_OVERLAY_MAPPING_IDIFAX_LABEL")]
        public int[] IdIFax { get; set; } = new int[0];

        /// <summary>
        /// Static, so every group shares one value and a set here changes it for all of them, while
        /// GetDefaultType returns a fixed constant.
        /// </summary>
        [LocalizationKey("LBL_GRID_ADDRESS_BOOK-TYPE_HEADING")]
        [IgnoreDataMember]
        public static AddressBookEntryType Type { get; set; } = AddressBookEntryType.Group;

        public GroupAddressValue()
        {
            Id = DefaultNewId;
        }

        /// <summary>
        /// Only Id comes from the argument, so IdOld stays -1 and every member array stays empty.
        /// </summary>
        public GroupAddressValue(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Compares the contents of each member list in order. A null list on the other side skips
        /// that check, while a null list on this side throws.
        /// </summary>
        public bool Equals(GroupAddressValue groupAddressValue)
        {
            // With a null argument, ?. makes the right side null and the int comparison is false,
            // so the method returns false before any member is read. Order counts: with equal ids
            // and names, IdFAX {1,2} against {2,1} gives false.
            if (Id == groupAddressValue?.Id &&
                object.Equals(DisplayName, groupAddressValue.DisplayName) &&
                object.Equals(DisplayNameKana, groupAddressValue.DisplayNameKana) &&
                (groupAddressValue.IdFTP == null || IdFTP.SequenceEqual(groupAddressValue.IdFTP)) &&
                (groupAddressValue.IdSMB == null || IdSMB.SequenceEqual(groupAddressValue.IdSMB)) &&
                (groupAddressValue.IdFAX == null || IdFAX.SequenceEqual(groupAddressValue.IdFAX)) &&
                (groupAddressValue.IdMail == null || IdMail.SequenceEqual(groupAddressValue.IdMail)) &&
                (groupAddressValue.IdIFax == null || IdIFax.SequenceEqual(groupAddressValue.IdIFax)))
                return true;

            return false;
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a GroupAddressValue becomes null through as and so compares
            // false.
            if (ReferenceEquals(this, obj))
                return true;

            return Equals(obj as GroupAddressValue);
        }

        /// <summary>
        /// Always 0, which stays consistent with Equals but puts all groups in one hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            return hashCode;
        }

        public GroupAddressValue GetTypedClone()
        {
            // MemberwiseClone shares the array references, so each array is cloned next. Without
            // that, editing a clone's members would change the source. Every array must be
            // non-null at this point.
            GroupAddressValue groupAddressValue = (GroupAddressValue) MemberwiseClone();
            groupAddressValue.IdFAX = (int[]) groupAddressValue.IdFAX.Clone();
            groupAddressValue.IdFTP = (int[]) groupAddressValue.IdFTP.Clone();
            groupAddressValue.IdIFax = (int[]) groupAddressValue.IdIFax.Clone();
            groupAddressValue.IdMail = (int[]) groupAddressValue.IdMail.Clone();
            groupAddressValue.IdSMB = (int[]) groupAddressValue.IdSMB.Clone();

            return groupAddressValue;
        }

        /// <summary>
        /// Untyped form of GetTypedClone, with the same copied arrays.
        /// </summary>
        public object Clone()
        {
            return GetTypedClone();
        }

        /// <summary>
        /// Returns the fixed Group value, which, unlike the static Type property, cannot be
        /// reassigned.
        /// </summary>
        public static AddressBookEntryType GetDefaultType() => DefaultType;

        /// <summary>
        /// Keeps the current Id in SubmittedId so it can still be read after Id changes.
        /// </summary>
        public void BackupId()
        {
            SubmittedId = Id;
        }
    }
}
