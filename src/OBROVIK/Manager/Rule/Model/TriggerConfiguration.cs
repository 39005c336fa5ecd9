/*
 * Holds the fixed mapping from each trigger event type to the device properties watched for it,
 * and computes a flags value covering every TrackedDeviceAlert. The mapping is built once per
 * instance in a field initializer and exposed through a get-only property. The alert mask is
 * recalculated from the enum on each read. Event types with empty lists, such as DeviceAdded,
 * track no individual properties.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Manager.Rule.Model
{
    public class TriggerConfiguration
    {
        /// <summary>
        /// Each trigger event type appears once as a key, and every list is a mutable
        /// List&lt;TrackedProperty&gt;. DeviceStateChanged lists the same four cartridge levels
        /// that EventHandlerFactory routes to TonerLevelChangedEventHandler.
        /// DeviceTonerPredictionChanged lists the five properties it routes to
        /// TonerPredictionEventHandler.
        /// </summary>
        Dictionary<TriggerEventType, IList<TrackedProperty>> devicePropertyOnEventType = new Dictionary<TriggerEventType, IList<TrackedProperty>>()
                {
                    {
                        TriggerEventType.DeviceAdded,
                        new List<TrackedProperty>
                        ()
                    },

                    {
                        TriggerEventType.DeviceStateChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.CartridgeLevelK,
                            TrackedProperty.CartridgeLevelC,
                            TrackedProperty.CartridgeLevelM,
                            TrackedProperty.CartridgeLevelY,
                        }
                    },

                    {
                        TriggerEventType.DeviceJobStateChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.JobStatus,
                            TrackedProperty.JobCancelStatus,
                            TrackedProperty.JobResultStatus,
                            TrackedProperty.JobTransferDirection,
                            TrackedProperty.JobJobManagement,
                            TrackedProperty.JobSizeOriginal,
                            TrackedProperty.JobCompletionStatus  
                        }
                    },

                    {
                        TriggerEventType.DeviceRemoved,
                        new List<TrackedProperty>()
                    },

                    {
                        TriggerEventType.DeviceUpdated,
                        new List<TrackedProperty>()
                    },

                    {
                        TriggerEventType.DevicePropertyChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.DeviceName,
                            TrackedProperty.IPAddress,
                            TrackedProperty.HostName,
                            TrackedProperty.Location,
                            TrackedProperty.Model,
                            TrackedProperty.SerialNumber,
                            TrackedProperty.MacAddress
                        }
                    },

                    {
                        TriggerEventType.DeviceLoggingMode,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.DeviceLoggingMode
                        }
                    },

                    {
                        TriggerEventType.DeviceAlertPhaseChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.Alerts
                        }
                    },

                    {
                        TriggerEventType.DeviceStatusChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.DeviceStatus
                        }
                    },

                    {
                        TriggerEventType.DeviceTonerPredictionChanged,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.DeviceReadingType,
                            TrackedProperty.PredictedDate,
                            TrackedProperty.ProjectedErrorDays,
                            TrackedProperty.CartridgeLevelPrediction,
                            TrackedProperty.DeviceNumberOfPagesToChange
                        }
                    },
                    {
                        TriggerEventType.DeviceCartridgeDeleted,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.CartridgeDeleted
                        }
                    },
                    {
                        TriggerEventType.DeviceTrayDeleted,
                        new List<TrackedProperty>
                        {
                            TrackedProperty.TrayDeleted
                        }
                    },
                };

        private TrackedDeviceAlert allSupprtedAlerts;
        /// <summary>
        /// There is no setter, but the getter returns the live dictionary, so changes a caller
        /// makes to it or to its lists are seen by every later reader of this instance. Indexing
        /// with an event type that has no entry throws KeyNotFoundException.
        /// </summary>
        public Dictionary<TriggerEventType, IList<TrackedProperty>> DevicePropertyOnEventType
        {
            get
            {
                return devicePropertyOnEventType;
            }
        }

        /// <summary>
        /// Combines every declared TrackedDeviceAlert value into one flags value. Because the enum
        /// is enumerated at run time, a newly added alert member is included without changing this
        /// code.
        /// </summary>
        public TrackedDeviceAlert AllSupprtedAlerts
        {

            get
            {
                // Starts from zero so that, before any member is added, the mask is empty.
                TrackedDeviceAlert trackedAlerts = (TrackedDeviceAlert)0L;
                foreach (TrackedDeviceAlert alert in Enum.GetValues(typeof(TrackedDeviceAlert)))
                {
                    // Bitwise OR accumulates the flags: with members 1, 2 and 8, the result goes
                    // 1, 3, 11. A member whose bits are already set, such as zero, leaves the
                    // result unchanged.
                    trackedAlerts = trackedAlerts | alert;
                }
                return trackedAlerts;
            }
        }
    }
}
