/*
 * Identifies one certificate slot on a device by the device id and the slot name.
 */
namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class CertificateSlot
    {
        public string DeviceId { get; set; }

        public string Slot { get; set; }
    }
}
