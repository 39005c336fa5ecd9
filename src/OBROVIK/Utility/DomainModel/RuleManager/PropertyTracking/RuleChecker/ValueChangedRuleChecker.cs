/*
 * Qualifies whenever the old and new values differ numerically, ignoring the target. A change from
 * 50 to 48 qualifies, 50 to 50 does not, and null reads as 0.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;


namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class ValueChangedRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        {
            var o = Convert.ToDouble(oldVal);
            var n = Convert.ToDouble(newVal);
            return o != n;
        }
    }
}
