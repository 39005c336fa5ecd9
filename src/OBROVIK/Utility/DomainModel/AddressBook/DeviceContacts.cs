/*
 * Flat record of one numbered contact on a device, with a name and one address string for each of
 * email, FTP, SMB, fax and internet fax.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook
{
    public class DeviceContacts
    {
        public string deviceId { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Ftp { get; set; }
        public string Smb { get; set; }
        public string FaxNumber { get; set; }
        public string InternetFaxAddress { get; set; }
    }
}
