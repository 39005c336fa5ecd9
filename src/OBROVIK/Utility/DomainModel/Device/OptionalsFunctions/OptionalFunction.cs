/*
 * Describes one optional function on a device: its type, status, license type, remaining counts,
 * expiration date, and two flags for key and trial activation. IsKeyRequiredForActivation starts
 * as true through its initializer, and every other member starts at its type's default.
 */
using System;
using System.Runtime.Serialization;

using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;

namespace OBROVIK.Utility.DomainModel.Device.OptionalsFunctions
{
    [DataContract(Name = "optionalFunction")]
    public class OptionalFunction
    {
         [DataMember(Name = "isKeyRequiredForActivation")]
         public bool IsKeyRequiredForActivation { get; set; } = true;

        /// <summary>
        /// Leaves each property at its default except IsKeyRequiredForActivation, which starts as
        /// true.
        /// </summary>
        public OptionalFunction()
        {
        }

        /// <summary>
        /// Sets all seven properties from the arguments, so the value passed here replaces the true
        /// default of IsKeyRequiredForActivation.
        /// </summary>
        public OptionalFunction(OptionalFunctionType type
            , StatusType status
            , LicenseType licenseType
            , int? remainingCounts
            , DateTime? expirationDate
            , bool isKeyRequiredForActivation
            , bool isTrialActivationSupported)
        {
            this.Type = type;
            this.Status = status;
            this.LicenseType = licenseType;
            this.RemainingCounts = remainingCounts;
            this.ExpirationDate = expirationDate;
            this.IsKeyRequiredForActivation = isKeyRequiredForActivation;
            this.IsTrialActivationSupported = isTrialActivationSupported;
        }

        [DataMember(Name = "type")]
        public OptionalFunctionType Type { get; set; }

        [DataMember(Name = "status")]
        public StatusType Status { get; set; }

        [DataMember(Name = "licenseType")]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Null means no count was given, which is a different state from a count of 0.
        /// </summary>
        [DataMember(Name = "remainingCounts")]
        public int? RemainingCounts { get; set; }

        [DataMember(Name = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [DataMember(Name = "isTrialActivationSupported")]
        public bool IsTrialActivationSupported { get; set; }
    }
}
