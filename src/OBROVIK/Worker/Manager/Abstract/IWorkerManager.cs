using Microsoft.Extensions.Logging;

namespace OBROVIK.Worker.Manager.Abstract
{
  /// <summary>
  /// Base interface for all worker managers.
  /// </summary>
  public interface IWorkerManager
  {
    /// <summary>
    /// Start engine of the worker manager.
    /// </summary>
    void StartWorkerEngine(ILogger<IWorkerManager> logger);

    /// <summary>
    /// Stop engine of the worker manager.
    /// </summary>
    void StopWorkerEngine();

    /// <summary>
    /// Gets value that indicates if the engine is running.
    /// </summary>
    bool IsRunning { get; }
  }
}
