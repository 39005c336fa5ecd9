using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// A device operation on the user list failed.
    /// </summary>
    public class UserOperatorException : UserControllerException
    {
        public UserOperatorException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
