/*
 * Holds one device's identifiers, its model name, a toner container name and an expected
 * remaining-days count, under camelCase data contract keys.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "fewestRemainingDaysPerModel")]
    public sealed class FewestRemainingDaysPerModel
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "tonerContainerName")]
        public string TonerContainerName { get; set; }

        [DataMember(Name = "expectedRemainingDays")]
        public int ExpectedRemainingDays { get; set; }

        public override string ToString()
        {
            // Null strings format as empty text, so a missing ModelName yields "ModelName=,";
            // ExpectedRemainingDays is a plain int and always prints a number, 0 if unset.
            return string.Format("DeviceId={0}, SerialNumber={1}, ModelName={2}, TonerContainerName={3}, ExpectedRemainingDays={4}", DeviceId, SerialNumber, ModelName, TonerContainerName, ExpectedRemainingDays);
        }
    }
}
