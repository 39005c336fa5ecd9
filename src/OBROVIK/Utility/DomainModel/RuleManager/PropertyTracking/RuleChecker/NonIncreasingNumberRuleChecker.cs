/*
 * Qualifies only when a value falls across the target, with the old value above it and the new one
 * at or below it. With target 20, a change from 30 to 10 qualifies, but 10 to 5 does not.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;


namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class NonIncreasingNumberRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var o = Convert.ToDouble(oldVal);
            var n = Convert.ToDouble(newVal);
            var t = Convert.ToDouble(target);
            return n <= t && t < o;
        }
    }
}
