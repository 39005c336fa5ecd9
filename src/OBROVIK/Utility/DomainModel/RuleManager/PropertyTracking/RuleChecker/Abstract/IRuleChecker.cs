namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract
{
    /// <summary>
    /// Decides whether a change of a tracked property from oldVal to newVal meets the trigger target.
    /// </summary>
    public interface IRuleChecker
    {
        bool IsQualifed(object oldVal, object newVal, object target);
    }
}
