using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// The device refused the admin credentials.
    /// </summary>
    public class UserAuthenticationException : UserControllerException
    {
        public UserAuthenticationException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
