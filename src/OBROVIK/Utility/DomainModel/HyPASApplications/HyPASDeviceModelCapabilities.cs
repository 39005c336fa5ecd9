using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Has information about MFP's device model capabilities about HyPAS applications support.
    /// Indicates whether HyPAS supported or not and what maximum number of HyPAS applications can be installed on the MFP with its model.
    /// </summary>
    [DataContract(Name = "hyPASDeviceModelCapabilities")]
    public sealed class HyPASDeviceModelCapabilities
    {
        /// <summary>
        /// Device Id in OBROVIK
        /// </summary>
        [DataMember(Name = "deviceId")]
        public String DeviceId { get; set; }

        /// <summary>
        /// Model name.
        /// </summary>
        [DataMember(Name = "modelName")]
        public String ModelName { get; set; }

        /// <summary>
        /// Shows whether HyPAS supported or not.
        /// </summary>
        [DataMember(Name = "isHyPASSupported")]
        public Nullable<Boolean> IsHyPASSupported { get; set; }

        /// <summary>
        /// Shows maximum number of HyPAS applications can be installed.
        /// </summary>
        [DataMember(Name = "hyPASMaximumCount")]
        public Nullable<Int32> HyPASMaximumCount { get; set; }

        /// <summary>
        /// Shows whether BravaLia supported or not
        /// </summary>
        [DataMember(Name = "isBravaLiaSupportModel")]
        public Nullable<Boolean> IsBravaLiaSupportModel { get; set; }

    }
}
