/*
 * Pairs one device's id, model name and serial number with a total error count, serialized under
 * the camelCase keys from DataMember.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "highestCumulativeErrorsPerDevice")]
    public sealed class HighestCumulativeErrorsPerDevice
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "totalCumulativeErrors")]
        public int TotalCumulativeErrors { get; set; }

        public override string ToString()
        {
            // Lists fields in declaration order, so ModelName comes before SerialNumber here, the
            // reverse of FewestRemainingDaysPerModel; null strings print as empty.
            return string.Format("DeviceId={0}, ModelName={1}, SerialNumber={2}, TotalCumulativeErrors={3}", DeviceId, ModelName, SerialNumber, TotalCumulativeErrors);
        }
    }
}
