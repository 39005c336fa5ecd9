namespace OBROVIK.Utility.DomainModel.TaskManager
{
    //Represent the task data object and device count.
    
    /// <summary>
    /// Represents the task device count.
    /// </summary>
    
    public class TaskDeviceCount
    {
        /// <summary>
        /// Gets or sets the task id.
        /// </summary>        
        public int taskId { get; set; }

        /// <summary>
        /// Gets or sets the device count.
        /// </summary>        
        public int deviceCount { get; set; }
    }
}
