namespace OBROVIK.Main.ProcessController;

/// <summary>
/// Asks the host to start again once it has stopped.
/// </summary>
public interface IHostRestarter
{
    void Restart();

    bool RestartRequested { get; }
}
