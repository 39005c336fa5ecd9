using System.Collections.Generic;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Deletes rows of the device user table by setting their row status to destroy.
    /// </summary>
    public class UserRemoveOp : UserOperator
    {
        private const int ROW_DESTROY = 6;

        private readonly UserModel userModel;

        public UserRemoveOp(IDictionary<string, string> mibDictionary, UserModel userModel) : base(mibDictionary)
        {
            this.userModel = userModel;
        }

        public void RemoveUser(int index)
        {
            SetField(USER_STATUS, ROW_DESTROY, index, OperationStatusInfo.DeviceCommunicationError);
        }

        /// <summary>
        /// Removes the row only when it holds the login; when it does not, the row is taken as a
        /// list position counted from innerIndex.
        /// </summary>
        public void RemoveUser(string login, int index, int innerIndex)
        {
            if (!login.Equals(SendGetMessage(USER_LOGIN, index)))
            {
                index = index + innerIndex - 1;
                if (!login.Equals(SendGetMessage(USER_LOGIN, index)))
                {
                    throw new UserOperatorException(OperationStatusInfo.CannotFindUser);
                }
            }
            RemoveUser(index);
        }
    }
}
