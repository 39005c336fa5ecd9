/*
 * Holds cached device details as a data contract: id, serial number, registration URL, operation
 * details and a group flag. IsInAmazonDrsGroup is nullable, so besides true and false it can hold
 * null.
 */
namespace CALBETIA.Service.Main.Models
{
    using System.Runtime.Serialization;
    using CALBETIA.Service.Main.Models.Enums;

    [DataContract(Name = "deviceInfoCache")]
    internal sealed class DeviceInfoCache
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "registrationUrl")]
        public string RegistrationUrl { get; set; }

        [DataMember(Name = "operationDetails")]
        public OperationDetails OperationDetails { get; set; }

        [DataMember(Name = "isInAmazonDrsGroup")]
        public bool? IsInAmazonDrsGroup { get; set; }
    }
}
