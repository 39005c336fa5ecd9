/*
 * Quartz job that sends the self-signed certificate expiry notification, run under the clustered
 * scheduler slot named by its Scheduler property. Each execution first checks the local clock and
 * calls the security service only when the time reads 2:00 AM; otherwise it logs and ends.
 */
#region Using Directives

using Microsoft.Extensions.Logging;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System;
using System.Globalization;
using System.Threading.Tasks;

#endregion Using Directives

namespace OBROVIK.Service.SystemConfiguration.Scheduler
{
    public class SelfSignedCertificateExpiryJob : IClusteredJob, IJob
    {
        #region IClusteredJob

        public ClusteredSchedulerType Scheduler
        {
            get
            {
                return ClusteredSchedulerType.SelfSignedCertExpiryScheduler;
            }
        }

        #endregion IClusteredJob

        #region IJob


        /// <summary>
        /// True only within the minute of 2:00 AM local time: "2:00:45 AM" gives hours 2 and
        /// minutes 0 and passes, while "2:01:00 AM", "12:30:00 AM" (hours 12) and any PM time fail.
        /// </summary>
        private static bool IsTimeValid()
        {
            String AmOrPm;
            int Hours, Minutes;
            DateTime now = DateTime.Now;
            now = DateTime.Parse(now.ToString());
            CultureInfo culture = new CultureInfo("en-US");
            // en-US formatting yields date, time and AM/PM marker separated by spaces, so index 1
            // holds h:mm:ss and index 2 the marker.
            string[] arr = now.ToString(culture).Split();
            AmOrPm = arr[2];
            Hours = Convert.ToInt32(arr[1].Split(":")[0]);
            Minutes = Convert.ToInt32(arr[1].Split(":")[1]);
            if (AmOrPm == "AM")
            {
                if (Hours < 2)
                {
                    return false;
                }
                else if (Hours == 2)
                {
                    if (Minutes > 0)
                    {
                        return false;
                    }
                }
                else if (Hours > 2)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public async Task Execute(IJobExecutionContext context)
        {
            // A trigger that fires outside that minute, such as a late misfire, sends nothing.
            if (!IsTimeValid())
            {
                OBROVIK.Utility.Ioc.IoC.Instance().GetRequiredService<Microsoft.Extensions.Logging.ILogger<SelfSignedCertificateExpiryJob>>().LogInformation("SelfSignedCertificateExpiryJob - time is not valid");
                return;
            }
            await IoC.Instance().Get<ISystemSecurityService>().SendSelfSignedCertExpiryNotification();
        }

        #endregion IJob
    }
}
