/*
 * Gives the documentation a sample request that schedules a settings task: the task targets a
 * single device and leaves the device to be restarted by hand.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceSettings
{
    public class CreateSetDeviceSettingsExample : IProvideExamples
    {
        public object GetExamples()
        {
            // One setting (property id 10000) set on one device, the task run at once.
            return new ScheduleTaskDeviceSettingsRequest
            {
                TaskName = "Task name",
                Schedule = TaskTrigger.Immediate,
                DeviceIds = new[] { "deviceId" },
                Params = new SetDeviceSettingsInformation
                {
                    Values = new DeviceSettingsValues { { 10000, "value" } },
                    IsRestartAutomatic = false
                }
            };
        }
    }
}
