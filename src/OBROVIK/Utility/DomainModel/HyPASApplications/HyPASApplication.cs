using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Information about HyPAS application
    /// </summary>
    [DataContract(Name = "hyPAS")]
    public sealed class HyPASApplication
    {
        /// <summary>
        /// MFP deviceId
        /// </summary>
        [DataMember(Name = "deviceId")]
        public String DeviceId { get; set; }

        /// <summary>
        /// Unique id
        /// </summary>
        [DataMember(Name = "id")]
        public String Id { get; set; }

        /// <summary>
        /// HyPAS application name.
        /// </summary>
        [Required]
        [DataMember(Name = "name")]
        public String Name { get; set; }

        /// <summary>
        /// Status. Shows the status on MFP's operation panel.
        /// </summary>
        [DataMember(Name = "status")]
        public HyPASStatus Status { get; set; }

        /// <summary>
        /// Category. Shows the display area in the status screen on MFP's operation panel.
        /// </summary>
        [DataMember(Name = "category")]
        public IList<HyPASCategory> Category { get; set; }

        /// <summary>
        /// License type
        /// </summary>
        [DataMember(Name = "license")]
        public HyPASLicenseType LicenseType { get; set; }

        /// <summary>
        /// License date
        /// </summary>
        [DataMember(Name = "licenseDate")]
        public Nullable<DateTime> LicenseDate { get; set; }

        /// <summary>
        /// Application type
        /// </summary>
        [DataMember(Name = "type")]
        public HyPASProgramType Type { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [DataMember(Name = "version")]
        public String Version { get; set; }

        /// <summary>
        /// Remaining trial counts
        /// </summary>
        [DataMember(Name = "remainingTrialCounts")]
        public Int32 RemainingTrialCounts { get; set; }

        /// <summary>
        /// Trial expiration date
        /// </summary>
        [DataMember(Name = "trialExpirationDate")]
        public Nullable<DateTime> TrialExpirationDate { get; set; }

        /// <summary>
        /// The state type of the application.
        /// </summary>
        [DataMember(Name = "stateType")]
        public HyPASStateType StateType { get; set; }

        /// <summary>
        /// The manufacturer of the application.
        /// </summary>
        [DataMember(Name = "manufacturer")]
        public String Manufacturer { get; set; }

        /// <summary>
        /// Shows whether activation key is required for the application.
        /// </summary>
        [DataMember(Name = "isActivationKeyRequired")]
        public Nullable<Boolean> IsActivationKeyRequired { get; set; }

        /// <summary>
        /// Shows whether the trial license can be enabled or not.
        /// </summary>
        [DataMember(Name = "trialLicenseCanBeEnabled")]
        public Nullable<Boolean> TrialLicenseCanBeEnabled { get; set; }

        /// <summary>
        /// Builds a string representation of the object
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override String ToString()
        {
            // Builds a short one-line summary with only the identity, version, status, licence and
            // type fields; deviceId, category, trial data and the other members are left out.
            StringBuilder sb = new StringBuilder();

            sb.Append("{");
            sb.AppendFormat(" Id=\"{0}\",", this.Id);
            sb.AppendFormat(" Name=\"{0}\",", this.Name);
            sb.AppendFormat(" Version=\"{0}\",", this.Version);
            sb.AppendFormat(" Status=\"{0}\",", this.Status);
            sb.AppendFormat(" LicenseType=\"{0}\",", this.LicenseType);
            // A null LicenseDate is formatted as an empty string between the quotes.
            sb.AppendFormat(" LicenseDate=\"{0}\",", this.LicenseDate);
            // The last field has no trailing comma, so the text ends as Type="...".
            sb.AppendFormat(" Type=\"{0}\"", this.Type);
            sb.Append("}");

            return sb.ToString();
        }
    }
}
