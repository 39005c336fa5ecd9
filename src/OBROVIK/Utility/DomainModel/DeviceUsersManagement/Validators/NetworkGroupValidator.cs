/*
 * Rejects a network group submission that changes nothing or edits a group whose index is not
 * positive, returning an error message or null.
 */
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators
{
    using OBROVIK.Utility.DomainModel.DeviceUsers.Submit;

    public sealed class NetworkGroupValidator
    {
        /// <summary>
        /// The model itself must not be null, but any of its three lists may be.
        /// </summary>
        internal static string IsValid(SubmitNetworkGroupModel model)
        {
            if (BasicHelper.IsNullOrEmpty(model.AddedGroups) &&
                BasicHelper.IsNullOrEmpty(model.EditedGroups) &&
                BasicHelper.IsNullOrEmpty(model.DeletedGroups))
            {
                return "Network group model is empty";
            }

            if (!BasicHelper.IsNullOrEmpty(model.EditedGroups))
            {
                // Only edited groups have their index checked; an edit with index 0 fails.
                if (!model.EditedGroups.All(x => x.Index > 0))
                {
                    return "Incorrect index value for editing group. Index should be greater than 0.";
                }
            }

            return null;
        }
    }
}
