/*
 * Restart only sets the RestartRequested flag, and nothing here ever clears it.
 */
using OBROVIK.Main.ProcessController;

namespace OBROVIK.Main.Launcher
{
    class HostRestarter : IHostRestarter
    {
        public void Restart()
        {
            RestartRequested = true;
        }

        public bool RestartRequested { get; private set; }
    }
}
