/*
 * Picks, in JobSchedule's constructors, between a start-time and an immediate schedule type.
 */
using System;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    public enum JobScheduleBuilder
    {
        Repeating
        , OneTime
    }
}
