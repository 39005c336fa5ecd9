/*
 * Defines the DataContract payloads for HyPAS application tasks: a task model holding optional
 * install, upgrade, activate and deactivate parameter sets, each serialized under its own member
 * name. The parameter classes are plain holders whose constructors only copy arguments into
 * properties; anything not passed stays at its default, such as null or false. Activation records
 * travel as sequences of ActivateApplicationInfo, and deactivation records as sequences of
 * DeactivateHypasApplication.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// The four parameter members are independent references, so a task model can carry any
    /// combination of them, including none.
    /// </summary>
    [DataContract(Name = "hyPASApplicationTaskModel")]
    public class HyPASApplicationTaskModel
    {
        [DataMember(Name = "installParameters")]
        public InstallParameters InstallParameters { get; set; }

        [DataMember(Name = "upgradeParameters")]
        public UpgradeParameters UpgradeParameters { get; set; }

        [DataMember(Name = "activateParameters")]
        public ActivateParameters ActivateParameters { get; set; }

        [DataMember(Name = "deactivateParameters")]
        public DeactivateParameters DeactivateParameters { get; set; }
    }

    [DataContract(Name = "installParameters")]
    public class InstallParameters
    {
        public InstallParameters() { }

        public InstallParameters(String packageId)
        {
            this.PackageId = packageId;
        }

        /// <summary>
        /// Fills every property except IsSingleSet, which stays false. The records are kept as the
        /// given sequence reference, so a lazily evaluated query runs only when the sequence is
        /// enumerated, for example during serialization.
        /// </summary>
        public InstallParameters(String packageId, Boolean isActivate, IEnumerable<ActivateApplicationInfo> activateApplicationRecords, String applicationName, String applicationVersion)
        {
            this.PackageId = packageId;
            this.IsActivate = isActivate;
            this.ActivateApplicationInfo = activateApplicationRecords;
            this.ApplicationName = applicationName;
            this.Version = applicationVersion;
        }

        [DataMember(Name = "packageId")]
        public String PackageId { get; set; }

        [DataMember(Name = "isActivate")]
        public Boolean IsActivate { get; set; }

        [DataMember(Name = "applicationName")]
        public String ApplicationName { get; set; }

        [DataMember(Name = "version")]
        public String Version { get; set; }

        /// <summary>
        /// The property shares the name of its element type, but it is written as
        /// activateApplicationRecords, the same member name ActivateParameters uses.
        /// </summary>
        [DataMember(Name = "activateApplicationRecords")]
        public IEnumerable<ActivateApplicationInfo> ActivateApplicationInfo { get; set; }

        /// <summary>
        /// Each parameter class has its own isSingleSet flag, and none of the constructors here
        /// sets it, so it is false unless assigned.
        /// </summary>
        [DataMember(Name = "isSingleSet")]
        public Boolean IsSingleSet { get; set; }

    }

    [DataContract(Name = "upgradeParameters")]
    public class UpgradeParameters
    {

        public UpgradeParameters() { }

        /// <summary>
        /// Sets only PackageId; ApplicationName and Version stay null until assigned.
        /// </summary>
        public UpgradeParameters(String packageId)
        {
            PackageId = packageId;
        }

        [DataMember(Name = "applicationName")]
        public String ApplicationName { get; set; }

        [DataMember(Name = "version")]
        public String Version { get; set; }

        [DataMember(Name = "packageId")]
        public String PackageId { get; set; }

        [DataMember(Name = "isSingleSet")]
        public Boolean IsSingleSet { get; set; }
    }

    [DataContract(Name = "activateParameters")]
    public class ActivateParameters
    {

        public ActivateParameters() { }

        public ActivateParameters(IEnumerable<ActivateApplicationInfo> activateApplicationRecords)
        {
            ActivateApplicationRecords = activateApplicationRecords;
        }

        /// <summary>
        /// Marked Required for data-annotation validation, yet the constructor stores whatever it
        /// receives, including null.
        /// </summary>
        [Required]
        [DataMember(Name = "activateApplicationRecords")]
        public IEnumerable<ActivateApplicationInfo> ActivateApplicationRecords { get; set; }

        [DataMember(Name = "isSingleSet")]
        public Boolean IsSingleSet { get; set; }
    }

    [DataContract(Name = "deactivateParameters")]
    public class DeactivateParameters
    {

        public DeactivateParameters()
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor with uninstallOption false, so the uninstall flag
        /// is off unless passed explicitly.
        /// </summary>
        public DeactivateParameters(IEnumerable<DeactivateHypasApplication> applications) : this(applications, false) { }

        public DeactivateParameters(IEnumerable<DeactivateHypasApplication> applications, Boolean uninstallOption)
        {
            DeactivateApplicationRecords = applications;
            UninstallOption = uninstallOption;
        }

        [Required]
        [DataMember(Name = "deactivateApplicationRecords")]
        public IEnumerable<DeactivateHypasApplication> DeactivateApplicationRecords { get; set; }

        /// <summary>
        /// True to uninstall application when license disabled.
        /// </summary>
        [DataMember(Name = "uninstallOption")]
        public Boolean UninstallOption { get; set; }

        [DataMember(Name = "isSingleSet")]
        public Boolean IsSingleSet { get; set; }
    }

    /// <summary>
    /// One application record to deactivate, serialized under the given member names.
    /// </summary>
    [DataContract]
    public sealed class DeactivateHypasApplication
    {
        /// <summary>
        /// The key.
        /// </summary>
        [Required]
        [DataMember(Name = "applicationId")]
        public String ApplicationId { get; set; }

        /// <summary>
        /// Human readable name of the application.
        /// </summary>
        [DataMember(Name = "applicationName")]
        public String ApplicationName { get; set; }

        /// <summary>
        /// Version of the application.
        /// </summary>
        [DataMember(Name = "applicationVersion")]
        public String ApplicationVersion { get; set; }

        /// <summary>
        /// Concatenation turns null parts into empty text; for ID abc, name X and version 1.0 the
        /// result is "HyPAS deactivation information: ID = abc,  name = X version = 1.0", with two
        /// spaces before name.
        /// </summary>
        public override string ToString()
        {
            return "HyPAS deactivation information: ID = " + ApplicationId + ",  name = " + ApplicationName + " version = " + ApplicationVersion;
        }
    }


}
