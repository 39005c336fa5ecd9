/*
 * Device users step: a SubmitModel and a MergePreference, each readable from form fields and
 * through the data contract under the same names.
 */
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "deviceUsersConfigurationInfo")]
    public class DeviceUsersConfigurationInfo
    {
        [DataMember(Name = "submitModel")]
        [FromForm(Name = "submitModel")]
        public SubmitModel SubmitModel { get; set; }

        [DataMember(Name = "mergePreference")]
        [FromForm(Name = "mergePreference")]
        public MergePreference MergePreference { get; set; }
    }
}
