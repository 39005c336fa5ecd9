/*
 * Qualifies on every check while the new value lies between 0 and the target inclusive, ignoring
 * the old value. With target 5, a new value of 3 qualifies again each time, while -1 does not.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class ContinueNonIncreasingNumberRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var n = Convert.ToDouble(newVal);
            var t = Convert.ToDouble(target);

            return n <= t && n >= 0;
        }
    }
}
