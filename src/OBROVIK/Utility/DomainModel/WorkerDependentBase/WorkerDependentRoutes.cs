/*
 * Builds notify-operation-requested URLs on a given address, either alone or with an operation
 * type added as a further path segment.
 */
using OBROVIK.Utility.DomainModel.WorkerDependentBase;

namespace OBROVIK.Utility.DomainModel.WorkerDependentBase
{
    public class WorkerDependentRoutes
    {
        public const string NotifyOperationRequested = "notify-operation-requested";

        public static string GetNotifyOperationRequestedRoute(string baseAddress)
        {
            return $"{baseAddress}/{NotifyOperationRequested}";
        }

        /// <summary>
        /// Example: ("h", "x") gives "h/notify-operation-requested/x", and a null operationType
        /// leaves a trailing '/'.
        /// </summary>
        public static string GetNotifyOperationRouteWithParam(string baseAddress, string operationType)
        {
            return $"{baseAddress}/{NotifyOperationRequested}/{operationType}";
        }
    }
}
