namespace OBROVIK.Utility.DomainModel.TaskManager
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents the task manager task collection for general settings.
    /// </summary>
    
    public class TaskGeneralInfoCollector
    {
        /// <summary>
        /// Gets or sets the task id.
        /// </summary>        
        public int taskId { get; set; }

        /// <summary>
        /// Gets or sets the device count.
        /// </summary>        
        public long deviceCount { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>        
        public Nullable<DateTime> startTime { get; set; }

        /// <summary>
        /// Gets or sets the finsih time.
        /// </summary>        
        public Nullable<DateTime> finishTime { get; set; }

        /// <summary>
        /// Gets or sets the operations.
        /// </summary>        
        public List<OperationTypeCollector> operation { get; set; }
    }
}
