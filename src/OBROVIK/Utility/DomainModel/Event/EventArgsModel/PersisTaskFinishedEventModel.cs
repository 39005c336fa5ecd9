/*
 * Data-contract event payload derived from ApplicationEventModel, serialized as
 * "persisTaskFinishedEventModel" with camel-cased members; TaskId is marked Required, and
 * OperationTypes carries a sequence of OperationType values.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    [DataContract(Name = "persisTaskFinishedEventModel")]
    public class PersisTaskFinishedEventModel : ApplicationEventModel
    {
        [Required, DataMember(Name = "taskId")]
        public int TaskId { set; get; }

        [DataMember(Name = "operationTypes")]
        public IEnumerable<OperationType> OperationTypes { set; get; }
    }
}
