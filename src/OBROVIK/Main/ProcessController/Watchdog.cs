/*
 * Starts and stops a replica process through the process controller and passes the registry
 * client's host URL as the registry argument. AddProcessInfo can register launch details per id.
 * StartReplica uses the entry for the replica id if there is one, and otherwise lets the
 * controller fall back to its default executable. StopReplica acts only when the replica id is
 * among the controller's active processes.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OBROVIK.Main.ProcessController;

public class Watchdog : IWatchdog
{
    private class ProcessData
    {
        public string ProcessId { get; set; }
        public string FilePath { get; set; }
        public string Arguments { get; set; }
    }

    private const string MAIN_PROCESS_PROCESS_ID = "proc_main";

    private const string REPLICA_PROCESS_PROCESS_ID = "proc_replica";

    private readonly IRegistryClient registryClient;

    private readonly IProcessController processController;

    /// <summary>
    /// Filled only by AddProcessInfo, which does not check for repeated ids.
    /// </summary>
    private readonly IList<ProcessData> processes;

    private Task watchdogTask;

    public Watchdog(IRegistryClient registryClient, IProcessController processController)
    {
        if (registryClient == null)
        {
            throw new ArgumentNullException(nameof(registryClient));
        }

        if (processController == null)
        {
            throw new ArgumentNullException(nameof(processController));
        }

        this.registryClient = registryClient;
        this.processController = processController;
        this.processes = new List<ProcessData>();
    }

    public void AddProcessInfo(string processId, string filePath, string args)
    {
        this.processes.Add(new ProcessData()
        {
            ProcessId = processId,
            FilePath = filePath,
            Arguments = args
        });
    }

    public void Suspend()
    {
        var watchdogTask = this.watchdogTask;
    }

    public void Resume()
    {
    }

    public void StopReplica()
    {
        if (this.processController.ActiveProcesses.Any(e => e == REPLICA_PROCESS_PROCESS_ID))
        {
            this.processController.Kill(REPLICA_PROCESS_PROCESS_ID);
            // After the kill, blocks until the registry client's purge of dead services completes.
            this.registryClient.PurgeDeadServices().Wait();
        }
    }

    public void StartReplica()
    {
        // Does nothing if the replica id is already active, so a repeated call starts nothing.
        if (!this.processController.ActiveProcesses.Any(e => e == REPLICA_PROCESS_PROCESS_ID))
        {
            // SingleOrDefault throws if AddProcessInfo registered the replica id more than once.
            var processData = this.processes.SingleOrDefault(e => e.ProcessId == REPLICA_PROCESS_PROCESS_ID);
            if (processData != null)
            {
                this.processController.Execute(REPLICA_PROCESS_PROCESS_ID, this.registryClient.RegistryHostURL, processData.FilePath, processData.Arguments);
            }
            else
            {
                this.processController.Execute(REPLICA_PROCESS_PROCESS_ID, this.registryClient.RegistryHostURL);
            }
        }
    }
}
