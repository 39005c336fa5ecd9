/*
 * Runs a scenario on the thread pool without returning the task, so callers cannot wait for it. A
 * null or unavailable scenario is skipped; otherwise GetEntries feeds UpdateEntriesInDb, and any
 * exception from those two calls is logged.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.UpdateDBLocalization
{
    public class UpdateDbScenarioUtility
    {
        public static void ExecuteScenario<T>(UpdateDbScenarioStrategy<T> scenarioStrategy)
        {
            Task.Run(() =>
            {
                var logger = IoC.Instance().Get<ILogger<UpdateDbScenarioUtility>>();
                if (scenarioStrategy == null || !scenarioStrategy.IsScenarioAvailable())
                {
                    return;
                }

                try
                {
                    var entries = scenarioStrategy.GetEntries();
                    scenarioStrategy.UpdateEntriesInDb(entries);
                }
                catch (Exception ex)
                {
                    logger.LogError("UpdateDbScenarioUtility. ExecuteScenario exception - {0}", ex);
                }
            });
        }
    }
}
