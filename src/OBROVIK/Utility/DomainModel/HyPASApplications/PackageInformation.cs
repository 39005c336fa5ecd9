using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// HyPAS package information
    /// </summary>
    [DataContract(Name = "packageInformation")]
    public sealed class PackageInformation
    {
         /// <summary>
        /// Package Id
        /// </summary>
        [DataMember(Name = "packageId")]
        public String PackageId { get; set; }

        /// <summary>
        /// Application id
        /// </summary>
        [Required]
        [DataMember(Name = "applicationId")]
        public String ApplicationId { get; set; }

        /// <summary>
        /// Application name
        /// </summary>
        [DataMember(Name = "applicationName")]
        public String ApplicationName { get; set; }

        /// <summary>
        /// Package file version
        /// </summary>
        [DataMember(Name = "version")]
        public String Version { get; set; }

        /// <summary>
        /// Internal MajorVersion 1
        /// </summary>
        [DataMember(Name = "header1MajorVersion")]
        public Int32 Header1MajorVersion { get; set; }

        /// <summary>
        /// Internal MinorVersion 1 
        /// </summary>
        [DataMember(Name = "header1MinorVersion")]
        public Int32 Header1MinorVersion { get; set; }

        /// <summary>
        /// Internal MajorVersion 2
        /// </summary>
        [DataMember(Name = "header2MajorVersion")]
        public Int32 Header2MajorVersion { get; set; }

        /// <summary>
        /// Internal MinorVersion 2 
        /// </summary>
        [DataMember(Name = "header2MinorVersion")]
        public Int32 Header2MinorVersion { get; set; }
        /// <summary>
        /// Whether activation is required to get installed by MFP
        /// </summary>
        [DataMember(Name = "isActivationRequired")]
        public Boolean IsActivationRequired { get; set; }

        /// <summary>
        /// KMC supporting flag
        /// </summary>
        [DataMember(Name = "kmc")]
        public Boolean KMC { get; set; }

        /// <summary>
        /// Output the upload package information
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lists every field except KMC.
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("Package information:");
            stringBuilder.Append(" package id = " + this.PackageId + ",");
            stringBuilder.Append(" application id = " + this.ApplicationId + ",");
            stringBuilder.Append(" application name = " + this.ApplicationName + ",");
            stringBuilder.Append(" version = " + this.Version + ",");
            // Numeric header versions are formatted separately; they read 0 when the package did
            // not set them.
            stringBuilder.Append(string.Format(" major version 1 = {0},", this.Header1MajorVersion));
            stringBuilder.Append(string.Format(" minor version 1 = {0},", this.Header1MinorVersion));
            stringBuilder.Append(string.Format(" major version 2 = {0},", this.Header2MajorVersion));
            stringBuilder.Append(string.Format(" minor version 2 = {0},", this.Header2MinorVersion));
            // The last entry ends without a comma.
            stringBuilder.Append(string.Format(" activation is required = {0}", this.IsActivationRequired));

            return stringBuilder.ToString();
        }
    }
}
