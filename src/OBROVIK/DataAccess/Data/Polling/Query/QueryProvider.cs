/*
 * Declares every polling statement as an abstract read-only string, so a subclass supplies the
 * text for one database dialect and callers stay independent of it.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Models;

namespace OBROVIK.DataAccess.Data.Polling.Query
{
    /// <summary>
    /// Has twenty-two getter-only properties; a subclass must override all of them to be concrete.
    /// </summary>
    public abstract class QueryProvider: IQueryProviderType
    {
        public abstract string SelectDeviceActivityHistory { get; }

        public abstract string InsertNewDevice { get; }

        public abstract string InsertNewRating { get; }

        public abstract string UpdateRating { get; }

        public abstract string RemoveDeviceFromPollingActivityHistory { get; }

        public abstract string HalveDevicerating { get; }

        public abstract string UnzeroDampingFactor { get; }

        public abstract string SelectAllActivities { get; }

        public abstract string SelectUsbDeviceIds { get; }

        public abstract string GetPollingSettings { get; }

        public abstract string GetDevicePollingSettings { get; }

        public abstract string ModifyPollingSettings { get; }

        public abstract string SelectJobIds { get; }

        public abstract string SelectDeviceIds { get; }

        public abstract string SelectRegisteredDeviceIds { get; }

        public abstract string InsertNewJobIds { get; }

        public abstract string UpdatePollingCounters { get; }

        public abstract string UpdatePollingConsumables { get; }

        public abstract string UpdatePollingAlerts { get; }

        public abstract string SelectPollingJobs { get; }

        public abstract string ClearPollingJobs { get; }

        public abstract string GetPollingJobsForSystemLoad { get; }
    }
}
