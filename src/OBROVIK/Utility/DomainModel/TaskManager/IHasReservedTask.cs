namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Contains Id of a reserved task, and will be used for cleanup on timeout.
    /// </summary>
    public interface IHasReservedTask
    {
        /// <summary>
        /// Id of the task, created upon incoming call.
        /// </summary>
        string ReservedTaskId { get; set; }
    }
}
