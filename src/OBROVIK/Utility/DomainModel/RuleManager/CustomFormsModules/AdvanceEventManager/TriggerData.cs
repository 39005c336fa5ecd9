using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.RuleManager.CustomFormsModules.AdvanceEventManager
{
    /// <summary>
    /// Trigger events of alert tasks, compared with the trigger_type that a task's TriggerData row
    /// stores (its TriggerEventType).
    /// </summary>
    public enum TriggerData
    {
        OccurredEveryTime = TriggerEventType.AlertDetected,
        NoLongerOccurring = TriggerEventType.AlertResolved,
        OccurredEarlierThisDay
    }
}
