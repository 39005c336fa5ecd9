namespace OBROVIK.Utility.DomainModel.AddressBook.Enums
{
    /// <summary>
    /// Represents the Address Book One-touch key's visible properties.
    /// </summary>
    public enum OneTouchKeyProperties
    {
        /// <summary>
        /// Id and DisplayName share the numbers 1 and 2 with the contact and group property enums.
        /// </summary>
        Id = 1,
        DisplayName = 2,
        /// <summary>
        /// 38 and 39 follow the group property numbers, which end at 37.
        /// </summary>
        AddressId = 38,
        AddressType = 39
    }
}
