/*
 * Maps the seven ContactProperties values to address book column names. These are the same columns
 * AddressBookConverter.GetAllContacts reads, so a chosen property can be turned into its column.
 */
using OBROVIK.Utility.DomainModel.AddressBook;
using System.Collections.Generic;
using static OBROVIK.Utility.DomainModel.AddressBook.ContactProperties;

namespace OBROVIK.DataAccess.Data.AddressBook.Converters
{
    public class ContactPropertyToDbNameConverter
    {
        public static readonly Dictionary<OBROVIK.Utility.DomainModel.AddressBook.ContactProperties, string> Map = new Dictionary<OBROVIK.Utility.DomainModel.AddressBook.ContactProperties, string>
        {
            { Number, "contact_id" },
            { Name, "display_name" },
            { Email, "mail_address" },
            { Ftp, "ftp_host_name" },
            { Smb, "smb_host_name" },
            { FaxNumber, "fax_number" },
            { InternetFaxAddress, "inet_fax_address" }
        };
    }
}
