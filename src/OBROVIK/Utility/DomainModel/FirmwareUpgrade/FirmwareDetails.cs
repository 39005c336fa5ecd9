/*
 * Data contract that pairs a firmware version string with its category; PackageValidationResult
 * carries a list of these.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "firmwareDetails")]
    public class FirmwareDetails
    {
        [DataMember(Name = "version")]
        public string Version { get; set; }
        [DataMember(Name = "category")]
        public string Category { get; set; }
    }
}
