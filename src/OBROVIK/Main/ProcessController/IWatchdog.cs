namespace OBROVIK.Main.ProcessController;

/// <summary>
/// Keeps the replica process running beside the main one.
/// </summary>
public interface IWatchdog
{
    void AddProcessInfo(string processId, string filePath, string args);

    void Suspend();

    void Resume();

    void StopReplica();

    void StartReplica();
}
