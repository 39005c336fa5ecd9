using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Defines week days
    /// </summary>
    [DataContract(Name = "weekdays")]
    public enum Weekdays
    {
        //
        // Summary:
        //     Indicates Sunday.
        [EnumMember] 
        Sunday = 0,
        //
        // Summary:
        //     Indicates Monday.
        [EnumMember] 
        Monday = 1,
        //
        // Summary:
        //     Indicates Tuesday.
        [EnumMember] 
        Tuesday = 2,
        //
        // Summary:
        //     Indicates Wednesday.
        [EnumMember] 
        Wednesday = 3,
        //
        // Summary:
        //     Indicates Thursday.
        [EnumMember] 
        Thursday = 4,
        //
        // Summary:
        //     Indicates Friday.
        [EnumMember] 
        Friday = 5,
        //
        // Summary:
        //     Indicates Saturday.
        [EnumMember] 
        Saturday = 6
    }
}
