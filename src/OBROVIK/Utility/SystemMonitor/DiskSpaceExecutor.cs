/*
 * Checks free space on the drive holding the parent of the process's current directory against a
 * configured threshold and records each reading per host. When free space first drops below the
 * threshold, it stores a high-importance system notification and emails every admin user. The
 * previous stored reading decides whether this is a new drop, so alerts are not repeated on every
 * run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.SystemMonitor.Abstract;
using Quartz;

namespace OBROVIK.Utility.SystemMonitor
{
    internal class DiskSpaceExecutor : SystemMonitorExecutor
    {
        protected readonly INotificationDataAccess NotificationDataAccess;
        protected readonly IUsersDataAccess UserDataAccess;
        protected readonly IResourceManager ResourceManager;
        protected readonly IEmailSender EmailSender;

        public DiskSpaceExecutor(IJobExecutionContext context)
            : base(context)
        {
            NotificationDataAccess = IoC.Instance().Get<INotificationDataAccess>();
            UserDataAccess = IoC.Instance().Get<IUsersDataAccess>();
            ResourceManager = IoC.Instance().Get<IResourceManager>();
            EmailSender = IoC.Instance().Get<IEmailSender>();
        }

        public override void Execute()
        {
            // The host name comes from the Quartz job data map and keys the stored disk readings.
            var host = (string)Context.JobDetail.JobDataMap.Get("Host");
            long criticalSpace = GetCriticalSpace();
            long freeSpace = GetAvailableFreeSpace();
            // The previous reading must be fetched before the update below overwrites it, because
            // the alert decision compares against it.
            var systemMonitoringInfo = DataAccess.GetDiskSpace(host);
            DataAccess.UpdateDiskSpace(new SystemMonitoringInfo {Host = host, CriticalDiscSpace = criticalSpace, FreeDiskSpace = freeSpace});
            if (freeSpace < criticalSpace)
            {
                // Alerts only on a transition into the low state. For example, with a 1 GB
                // threshold, a previous reading of 2 GB and a current one of 0.5 GB triggers
                // Notify. The next run sees the stored 0.5 GB below 1 GB and stays silent. A host
                // with no stored reading alerts at once.
                if(systemMonitoringInfo == null || systemMonitoringInfo.FreeDiskSpace >= systemMonitoringInfo.CriticalDiscSpace)
                {
                    Notify();   
                }
            }
        }

        protected void Notify()
        {
            //Create notification
            NotificationDataAccess.AddNotification(new SystemNotification
            {
                EventType = NotificationSystemType.DiskSpaceLow,
                Importance = NotificationImportance.High,
                Title = "LBL-NOTIFICATION_DISKLOW",
                Message = "LBL-NOTIFICATION_DISKLOW_DETAILS"
            });
            //Send notification
            var admins = UserDataAccess.Get().Where(user => user.Role == DomainModel.Users.Enums.UserRoles.Admin);
            // Recipients are the email addresses of all users whose role is Admin. The second
            // argument is passed as null.
            EmailSender.Send(new DomainModel.Email.EmailModel
            {
                Subject = ResourceManager.GetString(StringKey.EmailAlert_DiskLow_Subject),
                Body = ResourceManager.GetString(StringKey.EmailAlert_DiskLow_Message),
                IsBodyHtml = false,
                SendToAddresses = admins.Select(admin => admin.EmailAddress).ToArray()
            }, null);
        }



        protected long GetAvailableFreeSpace()
        {
            var dirToMonitor = Directory.GetParent(Directory.GetCurrentDirectory());
            var root = dirToMonitor.Root;
            // Drives are matched by root name, ignoring case. First throws if no drive matches.
            return DriveInfo.GetDrives().First(d => string.Equals(d.RootDirectory.Root.Name, root.Name, StringComparison.OrdinalIgnoreCase)).AvailableFreeSpace;
        }

        protected long GetCriticalSpace()
        {
            string criticalSpaceValue = ConfigurationDataAccess.GetValue(SystemMonitorConfigurationKeys.CriticalDiskSpace);
            // With no configured value, the threshold is 1073741824 bytes. A configured value that
            // is not a valid integer makes Convert.ToInt64 throw.
            return criticalSpaceValue != null ? Convert.ToInt64(criticalSpaceValue) : 1073741824; ; //Default 1Gb - 1073741824
        }

    }
}
