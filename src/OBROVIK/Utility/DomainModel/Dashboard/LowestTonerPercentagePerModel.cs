/*
 * Holds one device's identifiers, a toner container name and an optional toner level, exchanged
 * under camelCase data contract keys.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "lowestTonerPercentagePerModel")]
    public sealed class LowestTonerPercentagePerModel
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "tonerContainerName")]
        public string TonerContainerName { get; set; }

        [DataMember(Name = "tonerLevel")]
        public int? TonerLevel { get; set; }


        public override string ToString()
        {
            // A null TonerLevel formats as empty text, so the string ends "TonerLevel="; with
            // TonerLevel 12 it ends "TonerLevel=12", and no percent sign is added.
            return string.Format("DeviceId={0}, SerialNumber={1}, ModelName={2}, TonerContainerName={3}, TonerLevel={4}", DeviceId, SerialNumber, ModelName, TonerContainerName, TonerLevel);
        }
    }
}
