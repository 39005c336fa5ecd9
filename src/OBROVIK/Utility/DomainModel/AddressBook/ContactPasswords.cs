/*
 * Holds three password strings: SMB login, FTP login and fax.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook
{
    public class ContactPasswords
    {
        public string SmbLoginPasswd { get; set; }
        public string FtpLoginPasswd { get; set; }
        public string FaxPassword { get; set; }
    }
}
