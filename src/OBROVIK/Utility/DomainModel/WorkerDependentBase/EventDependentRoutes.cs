/*
 * Builds the notify-event URL by appending that segment to the given address with '/', e.g. "h"
 * gives "h/notify-event".
 */
namespace OBROVIK.Utility.DomainModel.WorkerDependentBase
{
    public class EventDependentRoutes
    {
        public const string NotifyEventHappened = "notify-event";

        public static string GetNotifyEventHappenedRoute(string baseAddress)
        {
            return $"{baseAddress}/{NotifyEventHappened}";
        }
    }
}
