using OBROVIK.DataAccess.Data.Rule.Model;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Contract for rule trigger settings.
    /// </summary>
    public interface IRuleDataAccess
    {
        /// <summary>
        /// Returns the trigger settings bound to one application event type.
        /// </summary>
        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId);
    }
}
