/*
 * Records the outcome of one user operation for one login: a success flag, an OperationStatusInfo
 * reason, and whether it was an update. The constructor and setters are internal, so outside code
 * only reads it.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    public class UserOperationResult
    {
        /// <summary>
        /// Leaving out isUpdateUser records the result as not an update.
        /// </summary>
        internal UserOperationResult(bool result, OperationStatusInfo reason, string login, bool isUpdateUser = false)
        {
            this.Reason = reason;
            this.Result = result;
            this.Login = login;
            this.IsUpdateUser = isUpdateUser;
        }

        /// <remarks/>
        public OperationStatusInfo Reason { get; internal set; }

        /// <remarks/>
        public bool Result { get; internal set; }

        /// <remarks/>
        public string Login { get; internal set; }

        /// <remarks/>
        public bool IsUpdateUser { get; internal set; }
    }
}
