/*
 * Qualifies only when a value rises across the target, with the old value below it and the new one
 * at or above it. With target 1000, a change from 990 to 1010 qualifies, but the next change from
 * 1010 to 1020 does not.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class IncreasingNumberRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var o = Convert.ToDouble(oldVal);
            var n = Convert.ToDouble(newVal);
            var t = Convert.ToDouble(target);
            return o < t && t <= n;
        }
    }
}
