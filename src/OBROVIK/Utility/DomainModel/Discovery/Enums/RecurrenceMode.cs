using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Defines periodic fires
    /// </summary>
    [DataContract(Name = "recurrenceMode")]
    public enum RecurrenceMode
    {
        /// <summary>
        /// Indicates daily 
        /// </summary>
        [EnumMember] 
        Daily = 0,
        
        /// <summary>
        /// Indicates weekly
        /// </summary>
        [EnumMember] 
        Weekly = 1,
        
        /// <summary>
        /// Indicates monthly
        /// </summary>
        [EnumMember] 
        Monthly = 2
    }
}
