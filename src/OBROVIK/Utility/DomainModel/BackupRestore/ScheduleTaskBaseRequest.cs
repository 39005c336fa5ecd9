/*
 * Describes when a task runs, and checks scheduling requests before they are used.
 * ScheduleTaskBaseRequest carries the trigger kind, a start time and recurrence settings.
 * ScheduleTaskHelper validates requests with static methods that return nothing on success and
 * throw ArgumentException on the first problem found.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "scheduleTaskBaseRequest")]
public class ScheduleTaskBaseRequest
{
    /// <summary>
    /// The Required attribute applies only where data-annotation validation runs. Validate below
    /// does not check it.
    /// </summary>
    [DataMember(Name = "schedule")]
    [Required]
    public TaskTrigger Schedule { get; set; }

    /// <summary>
    /// UTC
    /// </summary>
    [DataMember(Name = "scheduleTime")]
    public long ScheduleTime { get; set; }

    [DataMember(Name = "recurringTaskSettings")]
    public RecurringTaskSettings RecurringTaskSettings { get; set; }
}

public class ScheduleTaskHelper
{
    /// <summary>
    /// Only the request and FileName are checked. RestoreId may be null or empty and still pass.
    /// </summary>
    public static void Validate(ScheduleRestoreTaskRequest request)
    {
        if (request == null)
        {
            throw new ArgumentException($"{nameof(ScheduleRestoreTaskRequest)} cannot be null");
        }

        if (string.IsNullOrEmpty(request.FileName))
        {
            throw new ArgumentException($"Argument {nameof(request.FileName)} cannot be null or empty.");
        }
    }

    /// <summary>
    /// The checks depend on the trigger kind. A Schedule value outside the three cases passes with
    /// no further checks.
    /// </summary>
    public static void Validate(ScheduleTaskBaseRequest request)
    {
        if (request == null)
        {
            throw new ArgumentException($"{nameof(ScheduleTaskBaseRequest)} cannot be null");
        }

        switch (request.Schedule)
        {
            case TaskTrigger.Scheduled:
                ValidateScheduled(request);
                break;
            case TaskTrigger.Trigerred:
                ValidateTriggered(request);
                break;
            case TaskTrigger.Recurring:
                ValidateRecurring(request);
                break;
        }
    }

    /// <summary>
    /// A time of 0 is accepted. Only negative values are rejected.
    /// </summary>
    private static void ValidateScheduled(ScheduleTaskBaseRequest scheduleTaskBaseRequest)
    {
        if (scheduleTaskBaseRequest.ScheduleTime < 0)
        {
            throw new ArgumentException($"{nameof(scheduleTaskBaseRequest.ScheduleTime)} cannot be less than 0");
        }
    }

    /// <summary>
    /// This throws for every request, so a triggered schedule can never pass validation.
    /// </summary>
    private static void ValidateTriggered(ScheduleTaskBaseRequest scheduleTaskBaseRequest)
    {
        throw new ArgumentException($"{TaskTrigger.Trigerred} is unsupported");
    }

    /// <summary>
    /// Checks the time before the settings, so a request with a time of -1 and null settings
    /// reports the time error.
    /// </summary>
    private static void ValidateRecurring(ScheduleTaskBaseRequest scheduleTaskBaseRequest)
    {
        if (scheduleTaskBaseRequest.ScheduleTime < 0)
        {
            throw new ArgumentException($"{nameof(scheduleTaskBaseRequest.ScheduleTime)} cannot be less than 0");
        }
        if (scheduleTaskBaseRequest.RecurringTaskSettings == null)
        {
            throw new ArgumentException($"{nameof(scheduleTaskBaseRequest.RecurringTaskSettings)} cannot be null");
        }
    }
}
