/*
 * States a worker can report, ranging from normal to having no connection to the task manager.
 */
namespace OBROVIK.Worker.Base.Models
{
    public enum WorkerState
    {
        Normal,
        CommunicationDelays,
        NoConnectionToTaskManager
    }
}
