/*
 * Checks a submitted authentication settings request by handing its device settings to
 * DeviceAuthenticationSettingsValidator and returning that message or null.
 */
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators
{
    public sealed class SubmitAuthenticationSettingsValidator
    {
        internal static string IsValid(SubmitAuthenticationSettings model)
        {
            string errorMessage = null;
            // With no device settings there is nothing to check, so null (valid) is returned; a
            // null model itself throws.
            if (model.DeviceAuthenticationSettings != null)
            {
                errorMessage = DeviceAuthenticationSettingsValidator.IsValid(model.DeviceAuthenticationSettings);
            }
            return errorMessage;
        }
    }
}
