/*
 * Qualifies when a toner level falls across the target, for example from 30 to 10 with target 20.
 * When the old value is exactly -1, no crossing is required, and any new value at or below the
 * target qualifies.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;


namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class TonerRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var oldToner = Convert.ToDouble(oldVal);
            var newToner = Convert.ToDouble(newVal);
            var targetToner = Convert.ToDouble(target);
            if (oldToner == -1)
            {
                return newToner <= targetToner;
            }

            return newToner <= targetToner && targetToner < oldToner;
        }
    }
}
