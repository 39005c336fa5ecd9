/*
 * Days as bit flags so several combine; Monday | Friday is 17, None is 0.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Reports.Enums
{
    [Flags]
    public enum SelectedDayOfWeek
    {
        None = 0,

        Monday = 1,

        Tuesday = 2,

        Wednesday = 4,

        Thursday = 8,

        Friday = 16,

        Saturday = 32,

        Sunday = 64
    }
}
