/*
 * Carries one operation's id, type, retries left, percentage and start and finish times as a data
 * contract, and appears as the per-type entries of a task's progress result.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationAndProgressInformation")]
    public class OperationProgressAndEstTime
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "operationType")]
        public Service.OperationType Type { get; set; }

        /// <summary>
        /// Status has no DataMember attribute, so data contract serialization leaves it out of the
        /// payload.
        /// </summary>
        public Enum.OperationStatus Status { get; set; }

        [DataMember(Name = "retriesLeft")]
        public int RetriesLeft { get; set; }

        [DataMember(Name = "percentage")]
        public int Percentage { get; set; }

        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "finishTime")]
        public DateTime FinishTime { get; set; }

    }
}
