/*
 * Month bit flags, one bit per month starting with JANUARY at bit 0.
 */
using System;

namespace OBROVIK.Utility.Scheduler.Environment.Models
{
    [Flags]
    public enum Month
    {
        JANUARY = 1 << 0,
        FEBRUARY = 1 << 1,
        MARCH = 1 << 2,
        APRIL = 1 << 3,
        MAY = 1 << 4,
        JUNE = 1 << 5,
        JULY = 1 << 6,
        AUGUST = 1 << 7,
        SEPTEMBER = 1 << 8,
        OCTOBER = 1 << 9,
        NOVEMBER = 1 << 10,
        DECEMBER = 1 << 11,
        /// <summary>
        /// (1 &lt;&lt; 12) - 1 is 4095, bits 0 to 11 set, equal to all twelve months OR'd together.
        /// </summary>
        EVERY_MONTH = (1 << 12) - 1
    }
}
