using OBROVIK.Utility.DomainModel.Service;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace OBROVIK.Worker.Manager.Models
{
  /// <summary>
  /// Worker thread descriptor.
  /// </summary>
  public sealed class WorkerThreadDescriptor
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public WorkerThreadDescriptor()
    {
    }

    #endregion

    #region Properties
        
    /// <summary>
    /// The task of this worker.
    /// </summary>
    public Task Task
    { get; internal set; }

    /// <summary>
    /// Thread of this worker.
    /// </summary>
    public Thread Thread
    { get; internal set; }

    /// <summary>
    /// Worker start time.
    /// </summary>
    public DateTime WorkerStartTime
    { get; internal set; }

    /// <summary>
    /// Time when worker started to execute the current operation.
    /// </summary>
    public DateTime CurrentOperationStartTime
    { get; internal set; }

    /// <summary>
    /// An operation currently executed by this worker.
    /// </summary>
    public OperationType CurrentOperation
    { get; internal set; }

    /// <summary>
    /// Context callback. Used to specify if this worker thread should exit its execution cycle or not.
    /// </summary>
    public WorkerContinuationCallback ContinuationCallback
    { get; internal set; }

    #endregion
  }
}
