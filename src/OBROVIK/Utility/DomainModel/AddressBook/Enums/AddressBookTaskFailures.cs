namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    /// <summary>
    /// Gives the reasons an address book task can fail.
    /// </summary>
    public enum AddressBookTaskFailures
    {
        // OneTouch keys not supported.
        OneTouchKeysNotSupported
    }
}
