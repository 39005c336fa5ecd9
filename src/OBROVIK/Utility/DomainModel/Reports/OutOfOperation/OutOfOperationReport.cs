/*
 * Result shapes for an out-of-operation report: one entry per event, totals per device and reason,
 * and totals per reason with a device count. OutOfOperationReport gathers these with a count of
 * distinct devices. OutOfOperationDetails keeps a reference to its ReportDeviceInfo and reads
 * device fields through it on every access. OutOfOperationDurationByDeviceErrorStatus instead
 * copies those fields once in its constructor.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Reports.Enums;
using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Reports.OutOfOperation
{
    public class OutOfOperationDetails
    {
        /// <summary>
        /// The device properties below read from this reference. Later changes to the same
        /// ReportDeviceInfo show through them, and a null deviceInfo fails on the first property
        /// read rather than in the constructor.
        /// </summary>
        readonly ReportDeviceInfo _device;

        public OutOfOperationDetails(ReportDeviceInfo deviceInfo, GeneralOutOfServiceReason error, DateTime startDate,
            int duration)
        {
            _device = deviceInfo;
            ErrorStatus = error;
            Date = startDate;
            Duration = duration;
        }

        /// <summary>
        /// Returns the very instance passed to the constructor, not a copy.
        /// </summary>
        public ReportDeviceInfo GetDevice()
        {
            return _device;
        }

        public string DeviceId => _device.DeviceId;

        public string ModelName => _device.ModelName;

        public DeviceAgentInformation IpAddress => _device.IpAddress;

        public string SerialNumber => _device.SerialNumber;

        public string HostName => _device.HostName;

        /// <summary>
        /// Tag reads DeviceTags and SysLocation reads Location. The other device properties keep
        /// their ReportDeviceInfo names.
        /// </summary>
        public string Tag => _device.DeviceTags;

        public string SysLocation => _device.Location;

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }

        public DateTime Date { get; private set; }

        public int Duration { get; private set; }
    }

    public class OutOfOperationDurationByDeviceErrorStatus
    {
        /// <summary>
        /// Copies the device fields here, so later edits to deviceInfo are not reflected, and a
        /// null deviceInfo throws at construction.
        /// </summary>
        public OutOfOperationDurationByDeviceErrorStatus(ReportDeviceInfo deviceInfo,
            GeneralOutOfServiceReason errorStatus, int duration)
        {
            DeviceId = deviceInfo.DeviceId;
            ModelName = deviceInfo.ModelName;
            IpAddress = deviceInfo.IpAddress;
            SerialNumber = deviceInfo.SerialNumber;
            Tag = deviceInfo.DeviceTags;
            SysLocation = deviceInfo.Location;
            HostName = deviceInfo.HostName;
            ErrorStatus = errorStatus;
            TotalDuration = duration;
        }

        public string DeviceId { get; private set; }
        public string ModelName { get; private set; }
        public DeviceAgentInformation IpAddress { get; private set; }
        public string SerialNumber { get; private set; }
        public string HostName { get; private set; }
        public string Tag { get; private set; }
        public string SysLocation { get; private set; }

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }
        public int TotalDuration { get; private set; }
    }

    /// <summary>
    /// NumberOfDevices and TotalDuration come from the caller as given. Nothing here derives them.
    /// </summary>
    public class OutOfOperationDurationByErrorStatus
    {
        public OutOfOperationDurationByErrorStatus(GeneralOutOfServiceReason errorStatus, int numberOfDevices,
            int totalDuration)
        {
            ErrorStatus = errorStatus;
            NumberOfDevices = numberOfDevices;
            TotalDuration = totalDuration;
        }

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }
        public int NumberOfDevices { get; private set; }
        public int TotalDuration { get; private set; }
    }

    public class OutOfOperationReport
    {
        public IEnumerable<OutOfOperationDurationByDeviceErrorStatus> DurationByDeviceError { get; set; }
        public List<OutOfOperationDetails> Details { get; set; }
        public IEnumerable<OutOfOperationDurationByErrorStatus> DurationByErrorStatus { get; set; }
        /// <summary>
        /// Set by the caller. It is not computed from the collections above.
        /// </summary>
        public int ErrorUniqueDevicesCount { get; set; }
    }
}
