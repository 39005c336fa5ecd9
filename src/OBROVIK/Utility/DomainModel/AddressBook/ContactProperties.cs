using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Represents the Address Book Contact's visible properties.
    /// </summary>
    /// <remarks>
    /// Implements the flags attribute in order to specify a combination of fields which were updated. 
    /// <see cref="FlagsAttribute"/> for details.
    /// </remarks>
    [Flags]
    [DataContract(Name = "contactProperty")]
    public enum ContactProperties
    {
        /// <summary>
        /// The values are single bits, so several changed properties can be combined. For example,
        /// Name | Email is 6.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each following member takes the next bit. A new member must use the next free shift (1
        /// &lt;&lt; 7) to avoid overlapping an existing one.
        /// </summary>
        Number = 1 << 0,
        Name = 1 << 1,
        Email = 1 << 2,
        Ftp = 1 << 3,
        Smb = 1 << 4,
        FaxNumber = 1 << 5,
        InternetFaxAddress = 1 << 6
    }
}
