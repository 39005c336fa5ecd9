/*
 * Extends OperationResult with a Reason value, serialized under the data contract member name
 * "reason".
 */
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Connection;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Email
{
    [DataContract]
    public class EmailSendResult : OperationResult
    {
        [DataMember(Name = "reason")]
        public Reason Reason { set; get; }
    }
}
