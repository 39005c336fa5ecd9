/*
 * Pairs a SubmitModel with the MergePreference sent alongside it in one submit request payload.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    using System.Runtime.Serialization;

    [DataContract(Name = "submitModelParams")]
    public class SubmitModelParams
    {
        [DataMember(Name = "submitModel")]
        public SubmitModel SubmitModel { get; set; }

        [DataMember(Name = "mergePreference")]
        public MergePreference MergePreference { get; set; }
    }
}
