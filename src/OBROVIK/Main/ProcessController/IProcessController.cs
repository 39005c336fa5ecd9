using System.Collections.Generic;

namespace OBROVIK.Main.ProcessController;

/// <summary>
/// Starts, tracks and kills the processes of the host, one per process id.
/// </summary>
public interface IProcessController
{
    IEnumerable<string> ActiveProcesses { get; }

    void Execute(string processId, string urlRegistryHost, string fileName = null, string arguments = null);

    void KillAll();

    bool Kill(string processId);
}
