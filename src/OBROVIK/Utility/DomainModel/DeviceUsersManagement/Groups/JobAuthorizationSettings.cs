/*
 * Holds one group's permissions for device jobs as nine boolean flags (print, copy, send, fax and
 * storage) and three enum restrictions (duplex, combine and eco print). Each property binds from a
 * form field and serializes under the same camel-case name, so a form post and a data contract
 * payload use identical keys. Equals compares all twelve values one by one and is the only
 * behavior in the class.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using DomainModel.DeviceUsersManagement.Enums;
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;

    [DataContract(Name = "jobAuthorizationSettings")]
    public sealed class JobAuthorizationSettings
    {
        /// <summary>
        /// A bool defaults to false, so a form or payload that leaves out a flag leaves that job
        /// type not permitted.
        /// </summary>
        [FromForm(Name = "isMonoPrintPermitted")]
        [DataMember(Name = "isMonoPrintPermitted")]
        public bool IsMonoPrintPermitted { get; set; }

        [FromForm(Name = "isColorPrintPermitted")]
        [DataMember(Name = "isColorPrintPermitted")]
        public bool IsColorPrintPermitted { get; set; }

        [FromForm(Name = "isMonoCopyPermitted")]
        [DataMember(Name = "isMonoCopyPermitted")]
        public bool IsMonoCopyPermitted { get; set; }

        [FromForm(Name = "isSingleColorCopyPermitted")]
        [DataMember(Name = "isSingleColorCopyPermitted")]
        public bool IsSingleColorCopyPermitted { get; set; }

        [FromForm(Name = "isFullColorCopyPermitted")]
        [DataMember(Name = "isFullColorCopyPermitted")]
        public bool IsFullColorCopyPermitted { get; set; }

        [FromForm(Name = "isSendPermitted")]
        [DataMember(Name = "isSendPermitted")]
        public bool IsSendPermitted { get; set; }

        [FromForm(Name = "isFaxTxPermitted")]
        [DataMember(Name = "isFaxTxPermitted")]
        public bool IsFaxTxPermitted { get; set; }

        [FromForm(Name = "isStoringInBoxPermitted")]
        [DataMember(Name = "isStoringInBoxPermitted")]
        public bool IsStoringInBoxPermitted { get; set; }

        [FromForm(Name = "isStoringInMemoryPermitted")]
        [DataMember(Name = "isStoringInMemoryPermitted")]
        public bool IsStoringInMemoryPermitted { get; set; }

        /// <summary>
        /// An omitted restriction keeps the enum's default value, which is its zero member.
        /// </summary>
        [FromForm(Name = "duplexRestriction")]
        [DataMember(Name = "duplexRestriction")]
        public DuplexRestriction DuplexRestriction { get; set; }

        [FromForm(Name = "combineRestriction")]
        [DataMember(Name = "combineRestriction")]
        public CombineRestriction CombineRestriction { get; set; }

        [FromForm(Name = "ecoPrintRestriction")]
        [DataMember(Name = "ecoPrintRestriction")]
        public EcoPrintRestriction EcoPrintRestriction { get; set; }

        /// <summary>
        /// This overloads object.Equals rather than overriding it, so it is chosen only when the
        /// argument's static type is JobAuthorizationSettings. GetHashCode is left as is. The
        /// argument must not be null, because each of its properties is read without a check.
        /// </summary>
        public bool Equals(JobAuthorizationSettings jobAuthorizationSettings)
        {
            // All twelve properties must match. The && chain stops at the first difference: for
            // two settings that differ only in EcoPrintRestriction, every earlier comparison runs
            // and the last one yields false.
            return IsMonoPrintPermitted == jobAuthorizationSettings.IsMonoPrintPermitted &&
                   IsColorPrintPermitted == jobAuthorizationSettings.IsColorPrintPermitted &&
                   IsMonoCopyPermitted == jobAuthorizationSettings.IsMonoCopyPermitted &&
                   IsSingleColorCopyPermitted == jobAuthorizationSettings.IsSingleColorCopyPermitted &&
                   IsFullColorCopyPermitted == jobAuthorizationSettings.IsFullColorCopyPermitted &&
                   IsSendPermitted == jobAuthorizationSettings.IsSendPermitted &&
                   IsFaxTxPermitted == jobAuthorizationSettings.IsFaxTxPermitted &&
                   IsStoringInBoxPermitted == jobAuthorizationSettings.IsStoringInBoxPermitted &&
                   IsStoringInMemoryPermitted == jobAuthorizationSettings.IsStoringInMemoryPermitted &&
                   DuplexRestriction == jobAuthorizationSettings.DuplexRestriction &&
                   CombineRestriction == jobAuthorizationSettings.CombineRestriction &&
                   EcoPrintRestriction == jobAuthorizationSettings.EcoPrintRestriction;
        }
    }
}
