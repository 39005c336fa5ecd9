using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using System;

namespace OBROVIK.DataAccess.DbController
{
    public sealed class DbConnectionHelper
    {
        private const string _dbControllerCacheKey = "db-controller-cache";
        /// <summary>
        /// Resolved from the container on first use, so the container must be configured before any
        /// cache call.
        /// </summary>
        private static readonly Lazy<IMemoryCache> _dbControllerCache = new Lazy<IMemoryCache>(() => IoC.Instance().Get<IMemoryCache>());

        private static object lockObj = new object();
        private static volatile bool isSchedullersShutdowned = false;

        /// <summary>
        /// Gets or sets value for shutdown schedullers affected by settings change.
        /// </summary>
        public static bool IsSchedullersShutdowned { get => isSchedullersShutdowned; set => isSchedullersShutdowned = value; }

        /// <summary>
        /// Sets a value to the DbController error cache.
        /// </summary>
        public static void SetDbControllerCache(IMemoryCache memoryCache, Exception exception)
        {
            // The passed cache only acts as an on/off switch; the value is always stored in the
            // shared container cache.
            if (memoryCache == null)
            {
                return;
            }

            // The first error wins: a later exception does not replace it until the 5-second entry
            // expires.
            if (_dbControllerCache.Value.Get(_dbControllerCacheKey) == null)
            {
                _dbControllerCache.Value.Set(_dbControllerCacheKey, exception, TimeSpan.FromSeconds(5));
            }
        }

        /// <summary>
        /// Gets a value from the DbController error cache.
        /// </summary>
        public static Exception GetDbControllerCache(IMemoryCache memoryCache)
        {
            Exception result = null;

            // Returns null when the switch is null, when nothing was cached, or when the entry has
            // expired.
            if (memoryCache != null) _dbControllerCache.Value.TryGetValue(_dbControllerCacheKey, out result);

            return result;
        }

        /// <summary>
        /// Standby the Clustered Scheduler if it is running.
        /// </summary>
        public static void StandBySchedulers()
        {
            // Checked before and outside the lock so the common path takes no lock; the flag is
            // volatile so this read sees the latest write.
            if (isSchedullersShutdowned)
            {
                return;
            }
            lock (lockObj)
            {
                
                var clusterScheduler = IoC.Instance().Get<IClusteredScheduler>();
                // When no scheduler is registered the flag stays false, so a later call tries
                // again.
                if (clusterScheduler != null)
                {
                    clusterScheduler.StandBy();
                    isSchedullersShutdowned = true;
                }
            }
        }

        /// <summary>
        /// Resume the Clustered Scheduler if it is in standby.
        /// </summary>
        public static void ResumeSchedulers()
        {
            // Mirrors StandBySchedulers: a resume is only attempted after a successful standby.
            if (isSchedullersShutdowned == false)
            {
                return;
            }
            lock (lockObj)
            {
               
                var clusterScheduler = IoC.Instance().Get<IClusteredScheduler>();
                if (clusterScheduler != null)
                {
                    clusterScheduler.Start();
                    isSchedullersShutdowned = false;
                }
            }
        }



    }
}
