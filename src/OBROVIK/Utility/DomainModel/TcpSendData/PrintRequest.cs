/*
 * Describes a request to print one uploaded file on one or more devices, with an optional port and
 * an optional time at which to schedule the print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "preprintRequest")]
    public class PrintRequest
    {
        /// <summary>
        /// The list of device ids travels under the singular key deviceId.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public List<string> DeviceIds { get; set; }

        [Required]
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "port")]
        public int? Port { get; set; }

        [DataMember(Name = "scheduleAt")]
        public DateTime? ScheduleAt { get; set; }

    }
}
