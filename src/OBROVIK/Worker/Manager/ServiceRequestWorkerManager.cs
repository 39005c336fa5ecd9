using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Manager.Abstract;
using OBROVIK.Worker.Manager.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Worker.Manager
{
  public class ServiceRequestWorkerManager : IWorkerManager
  {
    #region Fields

    /// <summary>
    /// Guards the singleton, the worker list and engine start and stop; worker threads also take it
    /// to count the pool.
    /// </summary>
    private static readonly object _globalLock = new object();

    /**
     * Current WorkerManager instance.
     */
    private static ServiceRequestWorkerManager _manager;

    /**
     * Time of the last deadlock detection log.
     */
    private static DateTime _deadlockDetectionTime;
        
    #endregion

    #region Constants

    /// <summary>
    /// Denotes the amount of workers, when spike is detected.
    /// </summary>
    private static readonly int SpikedWorkLimit = 20;

    /// <summary>
    /// The amout of workers when the worker manager will stop a worker thread
    /// because of empty request container.
    /// </summary>
    private static readonly int MinimumWorkersLimit = 20;
    
    /// <summary>
    /// Time for which we will reduce/increase the amount of active workers.
    /// </summary>
    private static readonly TimeSpan SpikeDuration = TimeSpan.FromMinutes(1);

    /// <summary>
    /// Time by which we measure delays in TaskManager.
    /// </summary>
    private static readonly TimeSpan SpikeDelay = TimeSpan.FromSeconds(10);

    /// <summary>
    /// The duration of the potentially locked operation.
    /// </summary>
    private static readonly TimeSpan DeadlockedOperationTime = TimeSpan.FromMinutes(30);

    /// <summary>
    /// Denotes the minimum time in minutes between deadlock detection logs (to avoid log spamming).
    /// </summary>
    private readonly static TimeSpan MinTimeBetweenDeadlockDetectionLogs = TimeSpan.FromMinutes(5);

    /// <summary>
    /// Worker engine cycle duration. After this duration next cycle will be started.
    /// </summary>
    private static readonly TimeSpan EngineCycleTime = TimeSpan.FromMilliseconds(1000);

    #endregion

    #region Static Properties
        
    /// <summary>
    /// Throws until Create has run once; there is no lazy creation.
    /// </summary>
    public static IWorkerManager Instance
    {
      get
      {
        if (_manager == null)
          throw new InvalidOperationException("The instance of the Worker Manager is not created yet.");

        return _manager;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Only one manager may ever be created per process; a second call throws even after the engine
    /// is stopped.
    /// </summary>
    public static IWorkerManager Create(IWorkerFactory workerFactory, IRequestContainer requestContainer, int workersLimit)
    {
      lock (_globalLock)
      {
        if (_manager != null)
          throw new InvalidOperationException("The instance of the Worker Manager is already created.");

        _manager = new ServiceRequestWorkerManager(workerFactory, requestContainer, workersLimit);
        return _manager;
      }
    }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    private ServiceRequestWorkerManager(IWorkerFactory workerFactory, IRequestContainer requestContainer, int workersLimit)
    {
      if (workerFactory == null)
        throw new ArgumentNullException("workerFactory");

      if (requestContainer == null)
        throw new ArgumentNullException("requestContainer");

      // Reports the parameter name as "workerLimit", which differs from the argument name.
      if (workersLimit <= 0)
        throw new ArgumentOutOfRangeException("workerLimit", "The worker limit could not be less or equal to zero.");

      _workerFactory = workerFactory;
      _requestContainer = requestContainer;
      _workerLimit = workersLimit;
      // MinValue puts the last spike far in the past, so the manager starts outside the spike
      // state.
      _measurementTimeDelayValue = DateTime.MinValue;
      _workers = new List<WorkerThreadDescriptor>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Indicates whether the current instance of the worker manager is running.
    /// </summary>
    public bool IsRunning
    {
      // Running means a manager task exists; StopWorkerEngine clears it right after cancelling,
      // before the engine loop has actually exited.
      get { return _workersManagerTask != null; }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Worker Manager Engine execution task.
    /// </summary>
    private Task _workersManagerTask;
    private IList<WorkerThreadDescriptor> _workers;
    private CancellationTokenSource _engineCtSource;

    /// <summary>
    /// Maximum Number of Active Workers. 
    /// </summary>
    private int _workerLimit;

    /// <summary>
    /// Local variable used for time delay measurement.
    /// </summary>
    private DateTime _measurementTimeDelayValue;
    
    /// <summary>
    /// Object that creates new Workers.
    /// </summary>
    private IWorkerFactory _workerFactory;

    private IRequestContainer _requestContainer;
    private ILogger<IWorkerManager> _logger;

    #endregion

    #region Public Methods

    /// <summary>
    /// Start Worker Manager Engine.
    /// <param name="logger">The logger used by the current instance of the worker manager.</param>
    /// </summary>
    public void StartWorkerEngine(ILogger<IWorkerManager> logger)
    {
      if (logger == null)
        throw new ArgumentNullException("logger");

      lock (_globalLock)
      {
        if (IsRunning)
        {
          // _logger is still unset on the first start, so this is reached only on a repeat start,
          // after a logger exists.
          _logger.LogWarning("Attempt to start engine that is already running.");
          throw new InvalidOperationException("The worker manager engine is already started.");
        }

        try
        {
          // The logger is stored before the engine task starts, because WorkerManagerEngine logs
          // immediately.
          _logger = logger;
          _logger.LogDebug("Starting worker manager engine...");

          /**
           * Initializing.
           */
          _engineCtSource = new CancellationTokenSource();

          /**
           * Starting Engine.
           */
          _workersManagerTask = Task.Factory.StartNew(WorkerManagerEngine, TaskCreationOptions.LongRunning);
        }
        catch(Exception e)
        {
          _logger.LogCritical("Unable to start the worker manager engine! " + e);
          throw;
        }
      }
    }
    
    /// <summary>
    /// Stop Worker Manager Engine.
    /// </summary>
    public void StopWorkerEngine()
    {
      lock (_globalLock)
      {
        if (!IsRunning)
        {
          _logger?.LogWarning("Attempt to stop engine that is not started yet.");
          throw new InvalidOperationException("The engine is not running now.");
        }

        _logger.LogDebug("Stopping Worker engine...");

        // The same token was handed to every worker, so this one cancel stops the engine loop and
        // all worker loops.
        _engineCtSource.Cancel(); //sending cancel signal.
        _workersManagerTask = null;

        /**
         * Workers wait for the signal to stop. 
         */
      }
    }
        
    #endregion

    #region Private Methods

    /// <summary>
    /// Each cycle sleeps, drops dead workers, computes the current limit and adds at most one
    /// worker, so the pool grows by one per second.
    /// </summary>
    private void WorkerManagerEngine()
    {
      _logger.LogDebug("Worker engine has started");

      CancellationToken ct = _engineCtSource.Token;
      ReportWorkerStateCallback workerStateCallbackDelegate = WorkerStateCallback;
      WorkerContinuationCallback workerEngineStateCallback = WorkerEngineStateCallback;

      while (true)
      {
        try
        {
          /*
           * Pause the engine cycle by the predefined time.
           */
          Thread.Sleep(EngineCycleTime);

          /*
           * Checking state.
           */
          if (ct.IsCancellationRequested)
          {
            _logger.LogDebug("Worker engine has stopped");
            break;
          }
                    
          // Pruning, limit calculation and the add must see the same worker list, so they share a
          // single lock.
          lock (_globalLock)
          {
            /**
             * Getting fresh set of data by cleaning collection from all threads that are not running.
             * Attention: This operation should always be done inside the lock.
             */
            CheckWorkersThreadState(_workers, _logger);

            /**
             * Number of active workers that is block by the lock.
             */
            int workerPoolLimit = CalculateWorkerLimitForTheThread();

            /**
             * Checking state of collection.
             */
            if (CheckIfNewWorkerCanBeCreated(_requestContainer, _workers, workerPoolLimit) == true)
            {
              // The engine token goes to the worker, so stopping the engine also stops its
              // workers.
              WorkerThreadDescriptor wd = _workerFactory.CreateAndRunNewWorker(workerStateCallbackDelegate, workerEngineStateCallback, ct);
                            
              _workers.Add(wd);

              _logger.LogInformation("Adding new worker to worker pool. Current worker count: [{0}]", _workers.Count);
            }
          }
        }
        catch (Exception e)
        {
          _logger.LogError("Unhandled error inside worker manager engine! " + e);
        }
      }
    }

    /// <summary>
    /// Worker state callback.
    /// </summary>
    /// <param name="workerState"></param>
    private void WorkerStateCallback(WorkerStateInfo workerState)
    {
      if (workerState == null)
        return;

      if (workerState.State == WorkerState.CommunicationDelays)
      {
        // Called from worker threads; the spike timestamp is written without the lock.
        _logger.LogDebug($"Worker is reporting communication delays: [{workerState.TaskManagerResponseTime}]");

        // A response slower than 10 seconds starts or extends a one-minute spike window.
        if (workerState.TaskManagerResponseTime > SpikeDelay)
        {
          _measurementTimeDelayValue = DateTime.Now;
          _logger.LogWarning($"Detected communication spike. Reducing the number of workers for some time. TM response time: [{workerState.TaskManagerResponseTime}]");
        }
      }
    }

    /// <summary>
    /// Checks if worker can continue the loop and perform another iteration.
    /// </summary>
    /// <param name="workerDescriptor">Worker which is asking for the decision.</param>
    /// <returns>ContinueExecution if can continue, TerminateExecution otherwise.</returns>
    private WorkerContinuationOptions WorkerEngineStateCallback(WorkerThreadDescriptor workerDescriptor)
    {
      // The count is read and the decision taken under the lock; an exiting worker leaves the list
      // at once, so the next worker sees the reduced count.
      int numberOfSurvivedWorkers = 0;
      bool spiked;
      bool idle;

      lock (_globalLock)
      {
        numberOfSurvivedWorkers = _workers.Count();
        spiked = IsRuningUnderExceptionalStateAtTheMoment() && numberOfSurvivedWorkers > SpikedWorkLimit;
        idle = !spiked && _requestContainer.GetTopPriorityRequest() == null && numberOfSurvivedWorkers > MinimumWorkersLimit;

        if (spiked || idle)
          _workers.Remove(workerDescriptor);
      }
      
      /**
       * If there is a spike in time delays, then reduce the amount of active workers.
       */
      if (spiked)
      {
        _logger.LogDebug($"Requesting worker to exit the cycle because of communication spikes. Workers: [{numberOfSurvivedWorkers}]");
        return WorkerContinuationOptions.TerminateExecution;
      }

      /**
       * If there is no work and more workers than the minimum, stop this worker.
       */
      if (idle)
      {
        _logger.LogDebug($"Requesting worker to exit the cycle because of empty request container. Workers: [{numberOfSurvivedWorkers}]");
        return WorkerContinuationOptions.TerminateExecution;
      }
      
      /**
       * Continue worker cycle.
       */
      return WorkerContinuationOptions.ContinueExecution;
    }

    /// <summary>
    /// Calculates the amount of workers the thread should have.
    /// </summary>
    /// <returns></returns>
    private int CalculateWorkerLimitForTheThread()
    {
      /**
       * Getting the number of locked workers.
       */
      int lockedWorkersCount = CheckForDeadlockedWorkers(_workers, _logger);

      /**
       * If there is a spike in time delays, then reduce the amount of active workers.
       */
      int workerPoolLimit = _workerLimit + lockedWorkersCount;

      // A spike caps the configured limit at 20; a lower configured limit is kept.
      if (IsRuningUnderExceptionalStateAtTheMoment() == true)
      {
        workerPoolLimit = Math.Min(_workerLimit, SpikedWorkLimit) + lockedWorkersCount;

        _logger.LogDebug($"Reducing the max number of active workers because of the detected spike. Count: [{workerPoolLimit}]");
      }

      return workerPoolLimit;
    }

    /// <summary>
    /// Checks whether the system is under high Task Manager load at the moment.
    /// </summary>
    /// <returns>True if is running under spiked load.</returns>
    private bool IsRuningUnderExceptionalStateAtTheMoment()
    {
      // True for one minute after the last slow response: a spike at 12:00:00 keeps this true
      // until 12:01:00.
      return this._measurementTimeDelayValue + SpikeDuration > DateTime.Now;
    }

    /// <summary>
    /// Removes workers from the collection.
    /// Attention: This method should always be invoked inside the lock.
    /// </summary>
    private static void CheckWorkersThreadState(IList<WorkerThreadDescriptor> workers, ILogger<IWorkerManager> logger)
    {
      int i = 0;

      while (i < workers.Count)
      {
        // Thread is never null here because the factory waits for it before returning.
        if (!workers[i].Thread.IsAlive)
        {
          workers.RemoveAt(i);
          logger.LogInformation("Removing worker that is finished. Current worker count: [{0}]", workers.Count);
        }
        else
        {
          i++;
        }
      }
    }

    /// <summary>
    /// Checks if there could be any potentially locked workers.
    /// </summary>
    /// <param name="workers"></param>
    private static int CheckForDeadlockedWorkers(IList<WorkerThreadDescriptor> workers, ILogger<IWorkerManager> logger)
    {
      int lockedWorkers = 0;

      /**
       * Check time measure not to spam with log messages.
       */
      bool canLogDeadlockedOperation = (DateTime.Now - _deadlockDetectionTime) >= MinTimeBetweenDeadlockDetectionLogs;

      for (int i = 0; i < workers.Count; i++)
      {
        // A worker counts as stuck after 30 minutes on one operation; idle workers refresh their
        // time every pass, so they never count.
        TimeSpan duration = DateTime.Now - workers[i].CurrentOperationStartTime;

        if (duration >= DeadlockedOperationTime)
        {

          if (canLogDeadlockedOperation == true)
          {
            logger.LogWarning(
              $"The potential locked worker is detected. " +
              $"Operation run time: [{duration}] " +
              $"Operation: [{workers[i].CurrentOperation}] " +
              $"ThreadId: [{workers[i].Thread.ManagedThreadId}]");

            // Each warning logged pushes the throttle forward, but every stuck worker is logged
            // while the flag computed above stays true.
            _deadlockDetectionTime = DateTime.Now;
          }

          lockedWorkers++;
        }
      }

      if (lockedWorkers > 0)
      {
        if (canLogDeadlockedOperation == true)
        {
          logger.LogWarning($"The number of potentially locked workers is [{lockedWorkers}]");
        }
      }

      return lockedWorkers;
    }

    /// <summary>
    /// Checks if it's possible to create new worker.
    /// Attention: This method should always be invoked inside the lock.
    /// </summary>
    /// <returns></returns>
    private static bool CheckIfNewWorkerCanBeCreated(IRequestContainer requestContainer, IList<WorkerThreadDescriptor> workers, int workerLimit)
    {
      bool result = false;

      // The limit is a hard cap; within it, a worker is added when work is queued, or when the
      // pool is below 20 even with no work.
      if (workers.Count < workerLimit)
      {
        if (requestContainer.GetTopPriorityRequest() != null)
        {
          result = true;
        }
        else if (workers.Count < MinimumWorkersLimit)  /**Always having enough threads to operate [when there is no work to do].*/
        {
          result = true;
        }
      }

      return result;
    }
    #endregion
  }
}
