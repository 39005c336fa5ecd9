using System;

namespace OBROVIK.Utility.Common
{
    /// <summary>
    /// This module provides helper methods for converting device timestamps
    /// to UTC and handles timezone conversion.
    /// </summary>
    public static class DeviceTimeConverterExtension
    {
        /// <summary>
        /// time_zone is read as hours*100+minutes; 530 gives 5h30m, so 10:00 local becomes 04:30
        /// UTC. Negative offsets keep the sign on both parts.
        /// </summary>
        public static DateTime ToUTC(this DateTime dateTime, int time_zone)
        {
            int hours = time_zone / 100;
            int minutes = time_zone % 100;

            return dateTime
                   .AddHours(-hours)
                   .AddMinutes(-minutes);
        }
    }
}
