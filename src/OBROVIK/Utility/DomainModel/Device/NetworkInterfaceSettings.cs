/*
 * Extends DeviceConnectionParams with a network interface's MAC address, IP address and in-use
 * flag. MacAddress and IsUsed are marked Required, and IpAddress is not.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace OBROVIK.Utility.DomainModel.Device
{
    [DataContract(Name = "networkInterfaceConnectionSettings")]
    public class NetworkInterfaceSettings : DeviceConnectionParams
    {
        [DataMember(Name = "macAddress"), Required]
        public string MacAddress { get; set; }
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }
        [DataMember(Name = "isUsed"), Required]
        public bool IsUsed { get; set; }
        public override string ToString()
        {
            // Puts this class's three fields first and the base ToString text last. A null
            // MacAddress or IpAddress is formatted as an empty string, not as the word null.
            return string.Format("IsUsed - {0}, MacAddress - {1}, IpAddress - {2}, {3}", IsUsed, MacAddress, IpAddress, base.ToString());
        }
    }
}
