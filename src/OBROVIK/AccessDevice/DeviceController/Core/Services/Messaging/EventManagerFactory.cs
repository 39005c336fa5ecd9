namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// Gives the one event manager of the process.
    /// </summary>
    public static class EventManagerFactory
    {
        private static readonly IEventManager eventManager = new EventManager();

        public static IEventManager GetEventManager()
        {
            return eventManager;
        }
    }
}
