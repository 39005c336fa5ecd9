/*
 * Signal strength tiers 0–3. Unknown and Weak share the values of None and Fair, so a value alone
 * cannot tell them apart.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    [DataContract]
    public enum WiFiConnectionStrengthEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Fair = 1,
        [EnumMember]
        Good = 2,
        [EnumMember]
        Excellent = 3,
        Unknown = None,
        Weak = Fair
    }
}
