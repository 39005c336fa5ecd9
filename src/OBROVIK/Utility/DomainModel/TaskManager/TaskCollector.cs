namespace OBROVIK.Utility.DomainModel.TaskManager
{
    using System;

    /// <summary>
    /// Represents the task collection.
    /// </summary>
    
    public class TaskCollector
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
    }
}
