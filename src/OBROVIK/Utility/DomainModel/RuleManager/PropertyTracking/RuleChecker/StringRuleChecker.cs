/*
 * Qualifies when the new value and the target have the same string form, ignoring the old value;
 * Convert.ToString turns null into an empty string.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker
{
    public class StringRuleChecker : IRuleChecker
    {
        public bool IsQualifed(object oldVal, object newVal, object target)
        { 
            var n = Convert.ToString(newVal);
            var t = Convert.ToString(target);
            return n == t;
        }    
    }
}
