using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.SystemMonitor;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.SystemMonitor.Scheduler;
using Quartz;
using System;
using System.IO;
using System.Linq;

namespace SystemMonitorJobs;

/// <summary>
/// Class wrapping notify users about low disk space
/// </summary>
internal class DiskSpaceMonitor : SystemMonitorJobBase
{
    /// <summary>
    /// Access to the notification.
    /// </summary>
    protected readonly INotificationDataAccess notificationDataAccess;

    /// <summary>
    /// Access to the users.
    /// </summary>
    protected readonly IUsersDataAccess usersDataAccess;

    /// <summary>
    /// The <see cref="IResourceManager"/>.
    /// </summary>
    protected readonly IResourceManager resourceManager;

    /// <summary>
    /// The <see cref="IEmailSender"/>.
    /// </summary>
    protected readonly IEmailSender emailSender;

    /// <summary>
    /// Constructor.
    /// </summary>
    public DiskSpaceMonitor(IJobExecutionContext context) : base(context)
    {
        notificationDataAccess = IoC.Instance().Get<INotificationDataAccess>();
        usersDataAccess = IoC.Instance().Get<IUsersDataAccess>();
        resourceManager = IoC.Instance().Get<IResourceManager>();
        emailSender = IoC.Instance().Get<IEmailSender>();
    }

    /// <summary>
    /// Function that notify users about low disk space,
    /// reads the amount of free space on the disk,
    /// if the available data will be below the critical amount, users will be notified.
    /// </summary>
    public override void Run()
    {
        // Host comes from the job data map written when the job was scheduled.
        string host = (string)jobContext.JobDetail.JobDataMap.Get(SystemMonitorJobKeys.Host);
        var space = GetCriticalDiskSpace();
        var freeSpace = GetFreeDiskSpace();

        // Read the previous record before overwriting it, since the check below compares against
        // the old values.
        var oldDiskSpace = monitorDataAccess.GetDiskSpace(host);
        monitorDataAccess.UpdateDiskSpace(new SystemMonitoringInfo
        {
            Host = host,
            CriticalDiscSpace = space,
            FreeDiskSpace = freeSpace
        });

        // Notify only on the transition into low space: if the previous record was already below
        // its limit, the warning was sent before and is not repeated. With no previous record for
        // the host, a low reading notifies.
        if (freeSpace >= space || (oldDiskSpace != null && oldDiskSpace.FreeDiskSpace < oldDiskSpace.CriticalDiscSpace))
        {
            return;
        }

        NotifyDiskLow();
    }

    /// <summary>
    /// Function adds notification to the system and also sends emails to the users.
    /// </summary>
    protected void NotifyDiskLow()
    {
        var lowDiskSpaceNotification = new SystemNotification
        {
            EventType = NotificationSystemType.LowDiskSpace,
            Importance = NotificationImportance.High,
            Title = "LBL-NOTIFICATION_DISKLOW",
            Message = "LBL-NOTIFICATION_DISKLOW_DETAILS"
        };
        notificationDataAccess.AddNotification(lowDiskSpaceNotification);

        // All users with the administrator role get one email together; the notice above is added
        // before the email is sent.
        var users = usersDataAccess.Get().Where(u => u.Role == UserRoles.Admin);

        emailSender.Send(new EmailModel
        {
            Subject = resourceManager.GetString(StringKey.Email_LowSystemDiskSpace_Subject),
            Body = resourceManager.GetString(StringKey.Email_LowSystemDiskSpace_Body),
            IsBodyHtml = false,
            SendToAddresses = [.. users.Select(u => u.EmailAddress)],
        });
    }

    /// <summary>
    /// Function which calculate free disk space on distributor drive.
    /// </summary>
    /// <returns> Free disk space in Bytes </returns>
    protected long GetFreeDiskSpace()
    {
        var currentDirectory = Directory.GetCurrentDirectory();
        // Uses the root of the current directory's parent, so the drive checked is the one the
        // process runs from.
        var distributorDrive = Directory.GetParent(currentDirectory).Root;
        // First throws if no drive root matches, and the exception reaches the catch in
        // SystemMonitorJob.
        var diskInfo = DriveInfo.GetDrives().First(d => string.Equals(d.Name, distributorDrive.Name, StringComparison.OrdinalIgnoreCase));
        return diskInfo.AvailableFreeSpace;
    }

    /// <summary>
    /// Function which calculate the critical amount of disk space.
    /// </summary>
    /// <returns>Critical amount of disk space </returns>
    protected long GetCriticalDiskSpace()
    {
        string criticalDiskSpace = configurationDataAccess.GetValue(SettingKeys.CriticalDiskSpaceKey);
        if (criticalDiskSpace == null)
        {
            // Default when the setting is absent: 1 * 1024^3 = 1073741824 bytes. The literal fits
            // in int before it widens to long.
            return 1 * 1024 * 1024 * 1024; // 1 GB
        }

        // A non-numeric or out-of-range setting throws here, so the run stops before anything is
        // recorded.
        return Convert.ToInt64(criticalDiskSpace);
    }
}
