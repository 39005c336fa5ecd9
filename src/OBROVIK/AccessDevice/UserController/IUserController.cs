using System.Collections.Generic;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController
{
    /// <summary>
    /// Reports one result of a long user or simple-login operation.
    /// </summary>
    public delegate void UserControllerResultDelegate(object sender, UserControllerResult result);

    /// <summary>
    /// User management on one device, over SOAP or SNMP (see UserController.GetController).
    /// </summary>
    public interface IUserController
    {
        string DeviceID { get; set; }

        UserListValue GetUserList();

        List<UserOperationResult> AddUsers(UserValue[] users);

        List<UserOperationResult> AddOrUpdateUser(UserValue[] users);

        OperationStatusInfo RemoveUser(string login);

        OperationStatusInfo EditUser(UserValue user);

        List<AccountValue> GetAccountCodes();

        void ClearUsers();

        UserModel GetUserModel();
    }
}
