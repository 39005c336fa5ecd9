/*
 * Starts child processes under caller-chosen ids and caches each started Process by that id so it
 * can later be listed and killed. Execute builds the start info from a fixed launcher path, a
 * given executable, or the current one, and appends the id and registry host as the last
 * arguments. Kill and KillAll look up ids in the cache and drop an entry once its process is
 * killed.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace OBROVIK.Main.ProcessController;

public class ProcessFactory : IProcessController
{
    /// <summary>
    /// Holds only processes whose Start call returned, and an entry leaves only through a Kill that
    /// did not throw.
    /// </summary>
    private readonly Dictionary<string, Process> processCache = new Dictionary<string, Process>();

    private static readonly ILogger<ProcessFactory> logger = Logger.Create<ProcessFactory>();

    public bool StartedViaNativeWrapper { get; set; } = false;

    /// <summary>
    /// Copied into a list, so callers get a snapshot that later Execute or Kill calls do not
    /// change.
    /// </summary>
    public IEnumerable<string> ActiveProcesses => this.processCache.Select(e => e.Key).ToList();

    public ProcessFactory()
    {
        logger.LogDebug("Created ProcessFactory");
    }

    public void Execute(string processId, string urlRegistryHost, string fileName = null, string arguments = null)
    {
        logger.LogInformation("Execute Process Id: " + processId + ", Registry: " + urlRegistryHost);

        var process = new Process();
        // The wrapper path ignores fileName and arguments. It passes only the id and registry host
        // to the launcher under lib, relative to the current directory.
        if (this.StartedViaNativeWrapper)
        {
            process.StartInfo = new ProcessStartInfo()
            {
                FileName = Path.Combine("lib", "OBROVIK.Main.Launcher.exe"),
                Arguments = processId + " " + urlRegistryHost,
                WorkingDirectory = Directory.GetCurrentDirectory(),
                UseShellExecute = false,
            };
        }
        else
        {
            // With arguments "run" this gives "run proc_replica host:5000". With null arguments
            // the string starts with a space.
            fileName = string.IsNullOrEmpty(fileName) ? Process.GetCurrentProcess().MainModule.ModuleName : fileName;
            process.StartInfo = new ProcessStartInfo()
            {
                FileName = fileName,
                Arguments = $"{arguments} {processId} {urlRegistryHost}",
                WorkingDirectory = Directory.GetCurrentDirectory(),
                UseShellExecute = false,
            };
        }

        // Start comes before Add, so a failed start leaves nothing cached. A duplicate id throws
        // before the process is started.
        if (this.processCache.ContainsKey(processId))
        {
            throw new ArgumentException("Process id already cached: " + processId, nameof(processId));
        }

        process.Start();
        this.processCache.Add(processId, process);
    }

    public void KillAll()
    {
        // The keys are copied first because Kill removes entries, which would break enumeration of
        // the live key collection.
        foreach (var key in new List<string>(this.processCache.Keys))
        {
            this.Kill(key);
        }
    }

    public bool Kill(string processId)
    {
        logger.LogInformation("Kill: " + processId);
        try
        {
            if (this.processCache.TryGetValue(processId, out var process))
            {
                process.Kill();
                // Waits up to 10 seconds, and the entry is removed whether or not the exit is seen
                // in that time.
                process.WaitForExit(10000);
                this.processCache.Remove(processId);
                return true;
            }
        }
        catch (Exception ex)
        {
            // A failed kill is logged and returns false, and the entry stays cached.
            logger.LogError("Kill: " + processId + " - " + ex.Message, ex);
        }

        return false;
    }
}
