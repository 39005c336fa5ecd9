/*
 * Describes one box as a data contract whose member names fix the serialized keys; DocumentBoxBase
 * repeats six of these members, and LockedDocumentBox picks a box by the same number and type
 * pair.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;

namespace OBROVIK.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// A document box of a device. The password is kept encrypted; a null capacity or lifetime
    /// means no limit.
    /// </summary>
    [DataContract(Name = "documentBox")]
    public class DocumentBox
    {
        /// <summary>
        /// Pairs with Type to pick a box, as BoxNumber and BoxType do in LockedDocumentBox.
        /// </summary>
        [DataMember(Name = "number")]
        public int Number { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "type")]
        public BoxType Type { get; set; }

        [DataMember(Name = "owner")]
        public string Owner { get; set; }

        /// <summary>
        /// A null here stays apart from every AuthenticateMode value, including the one numbered 0.
        /// </summary>
        [DataMember(Name = "authenticateMode")]
        public AuthenticateMode? AuthenticateMode { get; set; }

        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        [DataMember(Name = "isShared")]
        public bool IsShared { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "isPasswordRequired")]
        public bool IsPasswordRequired { get; set; }

        [DataMember(Name = "usedSpace")]
        public int? UsedSpace { get; set; }

        [DataMember(Name = "capacity")]
        public int? Capacity { get; set; }

        [DataMember(Name = "lifetime")]
        public int? Lifetime { get; set; }

        /// <summary>
        /// Not nullable, so a missing value reads back as 0.
        /// </summary>
        [DataMember(Name = "filesNumber")]
        public int FilesNumber { get; set; }

        [DataMember(Name = "isOverwritable")]
        public bool IsOverwritable { get; set; }

        [DataMember(Name = "subAddress")]
        public string SubAddress { get; set; }

        [DataMember(Name = "mustBeDeletedAfterSend")]
        public bool MustBeDeletedAfterSend { get; set; }

        /// <summary>
        /// Nullable, unlike MustBeDeletedAfterSend, so it can also be left unset besides true and
        /// false.
        /// </summary>
        [DataMember(Name = "mustBeDeletedAfterPrint")]
        public bool? MustBeDeletedAfterPrint { get; set; }
    }
}
