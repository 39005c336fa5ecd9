/*
 * One argument of a notification message, which can be a resource key instead of literal text.
 */
namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    public class MessageArg
    {
        public string Value { get; set; }

        public bool IsResourceKey { get; set; }

        public MessageArgKind Kind { get; set; }
    }
}
