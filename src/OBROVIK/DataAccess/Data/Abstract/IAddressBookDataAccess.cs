/*
 * Declares address book storage per device. Callers can read every device's contacts and groups,
 * replace one device's address book together with its fax encryption key numbers, and read back
 * the book, those keys, or the passwords for a set of contact ids.
 */
using OBROVIK.Utility.DomainModel.AddressBook;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IAddressBookDataAccess
    {
        IEnumerable<DeviceContacts> GetAllContacts();

        IEnumerable<DeviceGroups> GetAllGroups(); 

        bool RefreshAddressBook(string deviceId, OBROVIK.Utility.DomainModel.AddressBook.AddressBook addressBook, IEnumerable<int> faxEncryptionKeys);

        OBROVIK.Utility.DomainModel.AddressBook.AddressBook GetAddressBook(string deviceId);

        IEnumerable<int> GetFaxEncryptionKeys(string deviceId);

        Dictionary<int, ContactPasswords> GetPasswords(string deviceId, IEnumerable<int> contactIds);
    }
}
