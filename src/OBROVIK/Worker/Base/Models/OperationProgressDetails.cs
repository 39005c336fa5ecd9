namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Carries one coarse progress step rather than an exact percentage.
    /// </summary>
    public class OperationProgressDetails
    {
        /// <summary>
        /// The progress on the executed operation
        /// </summary>
        public OperationProgressState Progress { get; set; }
    }
}
