/*
 * A trigger given as a settings type plus one integer value.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    public class DeviceNotificationTrigger
    {
        public TriggerSettings Type { get; set; }
        public int Value { get; set; }
    }
}
