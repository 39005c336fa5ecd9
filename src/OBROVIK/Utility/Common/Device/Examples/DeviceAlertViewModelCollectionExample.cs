/*
 * Gives the API documentation a sample alert log for one device: a single open warning with a
 * fixed UTC receive time, so the generated sample does not change between builds.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample of the alert log of one device (GET devices/{deviceId}/alerts/log).
    /// </summary>
    public sealed class DeviceAlertViewModelCollectionExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new List<DeviceAlertViewModel>
            {
                new DeviceAlertViewModel
                {
                    // IsCompleted false shows an alert that is still active.
                    Description = "Toner Black is almost empty",
                    SeverityLevel = AlertSeverityLevel.Warning,
                    IsCompleted = false,
                    ReceiveTime = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                }
            };
        }
    }
}
