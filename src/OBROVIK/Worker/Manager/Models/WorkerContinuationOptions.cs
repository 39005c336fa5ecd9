namespace OBROVIK.Worker.Manager.Models
{
  /// <summary>
  ///  Denotes specific options how to continue the current WorkerThread execution.
  /// </summary>
  public enum WorkerContinuationOptions
  {
    /// <summary>
    /// Denotes that the worker thread should simply continue the current loop execution cycle.
    /// </summary>
    ContinueExecution,

    /// <summary>
    /// Denotes that the worker thread should break (stop) the loop cycle.
    /// </summary>
    TerminateExecution
  }
}
