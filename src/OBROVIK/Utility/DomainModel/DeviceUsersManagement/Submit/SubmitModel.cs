/*
 * Collects every device-user change for one scheduled task request: network group, user, simple
 * login key and authentication settings, each of them optional. IsValid checks the user, network
 * group and authentication parts in that order and returns the first non-empty message it gets.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    using System.Runtime.Serialization;
    using Microsoft.AspNetCore.Mvc;
    using DomainModel.DeviceUsers.Submit;
    using TaskUi;
    using Validators;

    [DataContract(Name = "submitModel")]
    public sealed class SubmitModel : ScheduleTaskUiRequest
    {
        [FromForm(Name = "submitNetworkGroupModel")]
        [DataMember(Name = "submitNetworkGroupModel")]
        public SubmitNetworkGroupModel SubmitNetworkGroupModel { get; set; }

        [FromForm(Name = "submitUserModel")]
        [DataMember(Name = "submitUserModel")]
        public SubmitUserModel SubmitUserModel { get; set; }

        [DataMember(Name = "submitSimpleLoginKeyModel")]
        public SubmitSimpleLoginKeyModel SubmitSimpleLoginKeyModel { get; set; }

        [DataMember(Name = "submitAuthenticationSettings")]
        public SubmitAuthenticationSettings SubmitAuthenticationSettings { get; set; }

        /// <summary>
        /// A null part is skipped, so a model whose parts are all null returns null. A user or
        /// network group message ends the check at once, and later parts are not examined.
        /// </summary>
        public string IsValid()
        {
            string validate = null;

            if (this.SubmitUserModel != null)
            {
                validate = this.SubmitUserModel.IsValid();

                if (!string.IsNullOrEmpty(validate))
                {
                    return validate;
                }
            }

            if (SubmitNetworkGroupModel != null)
            {
                validate = NetworkGroupValidator.IsValid(SubmitNetworkGroupModel);

                if (!string.IsNullOrEmpty(validate))
                {
                    return validate;
                }
            }

            if (SubmitAuthenticationSettings != null)
            {
                // The authentication result is returned as it comes, so an empty string from the
                // validator comes back as empty rather than null.
                validate = SubmitAuthenticationSettingsValidator.IsValid(SubmitAuthenticationSettings);
            }

            return validate;
        }
    }
}
