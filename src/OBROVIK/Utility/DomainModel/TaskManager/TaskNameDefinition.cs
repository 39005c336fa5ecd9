/*
 * Data contracts for task naming: a template, translated operations, and either explicit target
 * devices or a device view name. IsValid is the only logic. Required marks Operations and both
 * TranslatedOperation members, but IsValid itself checks only for null or empty.
 */
using OBROVIK.Utility.DomainModel.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "taskNameDefinition")]
    public class TaskNameDefinition
    {
        [DataMember(Name = "taskNameTemplate")]
        public string TaskNameTemplate { get; set; }

        [DataMember(Name ="operations"), Required]
        public IEnumerable<TranslatedOperation> Operations { get; set; }

        [DataMember(Name ="targetDevices")]
        public IEnumerable<TargetDevice> TargetDevices { get; set; }

        [DataMember(Name = "deviceViewName")]
        public string DeviceViewName { get; set; }

        /// <summary>
        /// True only when Operations has an entry and either TargetDevices is non-empty or
        /// DeviceViewName is not blank. For example, one operation, null TargetDevices and a view
        /// name passes, and no operations always fails.
        /// </summary>
        public bool IsValid()
        {
            //Operations, and TargertDevices, View must have least 1 entry.
            if (Operations == null || (TargetDevices == null && string.IsNullOrWhiteSpace(DeviceViewName)))
                return false;

            // Count() enumerates each sequence, and an empty device list still passes when a view
            // name is set.
            if (Operations.Count() == 0 || ((TargetDevices == null || TargetDevices.Count() == 0) && string.IsNullOrWhiteSpace(DeviceViewName)))
                return false;


            return true;
        }
    }

    [DataContract(Name = "translatedOperation")]
    public class TranslatedOperation
    {
        [DataMember(Name = "operation"), Required]
        public OperationType Operation { get; set; }

        [DataMember(Name = "translatedOperationName"), Required]
        public string TranslatedOperationName { get; set; }
    }
}
