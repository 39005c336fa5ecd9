using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// The model is not listed in the user model configuration.
    /// </summary>
    public class UsupportedDeviceModelException : UserControllerException
    {
        public UsupportedDeviceModelException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
