/*
 * Writes an existing row of the device user table field by field through SetField. Each field is
 * included according to the user value and the model's support checks. A set the device refuses
 * throws UserOperatorException carrying that field's own status, so the edit stops part-way and
 * leaves the fields already sent in place. The row index is used as given; this class does not
 * look a login up.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Writes a user's fields to one row of the device user table: a new login only when
    /// UserNewLogin is set, the password only when IsChangePassword, and the other fields the
    /// model supports.
    /// </summary>
    public class UserEditOp : UserOperator
    {
        private readonly UserModel userModel;

        /// <summary>
        /// The model is kept for the whole life of the operator and decides which columns EditUser
        /// touches.
        /// </summary>
        public UserEditOp(IDictionary<string, string> mibDictionary, UserModel userModel) : base(mibDictionary)
        {
            this.userModel = userModel;
        }

        /// <summary>
        /// Fields are sent in a fixed order with the login first, so a failure on a later field
        /// leaves the row already under its new login.
        /// </summary>
        public void EditUser(UserValue user, int index)
        {
            // A null or empty new login leaves the stored login unchanged.
            if (!String.IsNullOrEmpty(user.UserNewLogin))
            {
                SetField(USER_LOGIN, user.UserNewLogin, index, OperationStatusInfo.CannotSetLogin);
            }
            if (userModel.IsNameSupported())
            {
                // A null name is not skipped: SetField sends it as an empty string, which clears
                // the column on the device.
                SetField(USER_NAME, user.UserName, index, OperationStatusInfo.CannotSetUsername);
            }
            // The password is sent only when IsChangePassword is set and the model supports
            // passwords; otherwise the device keeps its current one.
            if (user.IsChangePassword && userModel.IsPasswordSupported())
            {
                SetField(USER_PASSWORD, user.UserPassword, index, OperationStatusInfo.CannotSetPassword);
            }
            if (userModel.IsEmailSupported())
            {
                SetField(USER_EMAIL, user.UserEmail, index, OperationStatusInfo.CannotSetEmail);
            }
            if (userModel.IsAuthoritySupported())
            {
                SetField(USER_AUTHORITY, user.UserAuthority, index, OperationStatusInfo.CannotSetAuthority);
            }
            if (userModel.IsAccountCodeSupported())
            {
                // A refused account code is reported as CannotSetDepartmentCode.
                SetField(USER_ACCOUNT_CODE, user.UserAccountCode, index, OperationStatusInfo.CannotSetDepartmentCode);
            }
            if (userModel.IsNameKanaSupported())
            {
                SetField(USER_NAME_KANA, user.UserNameKana, index, OperationStatusInfo.CannotSetCanonical);
            }
        }
    }
}
