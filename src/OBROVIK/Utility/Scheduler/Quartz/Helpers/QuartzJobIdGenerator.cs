/*
 * Builds a random lowercase hex string of the requested length by joining hex-formatted hash codes
 * of new GUID strings, then cutting the result to size.
 */
using System;

namespace OBROVIK.Utility.Scheduler.Quartz.Helpers
{
    internal static class QuartzJobIdGenerator
    {
        public static string Generate(int length)
        {
            var builder = string.Empty;

            while (builder.Length < length)
            {
                builder += Guid.NewGuid().ToString().GetHashCode().ToString("x");
            }

            // When length is zero or negative the loop never runs, so the text stays empty and the
            // message reports a range ending at 0.
            if (length <= 0 || length > builder.Length)
            {
                throw new ArgumentException("Length must be between 1 and " + builder.Length);
            }

            return builder.Substring(0, length);
        }
    }
}
