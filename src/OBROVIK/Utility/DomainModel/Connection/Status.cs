/*
 * Two outcomes; Succeeded is 0, so an unset Status reads as Succeeded.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Connection
{
    [DataContract]
    public enum Status
    {
        [EnumMember] Succeeded,
        [EnumMember] Failed
    }
}
