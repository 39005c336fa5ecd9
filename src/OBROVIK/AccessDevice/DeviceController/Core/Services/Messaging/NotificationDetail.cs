namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// A notification handed to IEventManager.FireNotification: raised as an event of its type.
    /// </summary>
    public class NotificationDetail
    {
        public NotificationDetail(string eventType, object sender, GlobalEventArgs args)
        {
            EventType = eventType;
            Sender = sender;
            Args = args;
        }

        public string EventType { get; private set; }

        public object Sender { get; private set; }

        public GlobalEventArgs Args { get; private set; }
    }
}
