/*
 * Request that names a package and its targets, given either as device ids or as a view id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "uploadedPackageValidationModel")]
    public class UploadedPackageValidationModel
    {
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "targetDevices")]
        public IReadOnlyCollection<string> DeviceIds { get; set; }

        [DataMember(Name = "targetView")]
        public int ViewId { get; set; }

        /// <summary>
        /// Valid when there is at least one device id or the view id is positive. Because
        /// &amp;&amp; binds tighter than ||, a null list with ViewId 3 passes and an empty list
        /// with ViewId 0 fails.
        /// </summary>
        public bool IsValid()
        {
            return DeviceIds != null && DeviceIds.Any() || ViewId > 0;
        }
    }
}
