using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Utility.DomainModel.Users;
using System.Collections.Generic;

namespace OBROVIK.Service.Users.Service
{
	/// <summary>
	/// Represents the interface of the service.
	/// </summary>
	public interface IUserService
	{
        /// <summary>
        /// Gets all users.
        /// </summary>
        IEnumerable<User> GetUsers();

        /// <summary>
        /// Gets a user by id.
        /// </summary>
        User GetUserById(int userId);

        /// <summary>
        /// Creates a user.
        /// </summary>
        int CreateUser(User user);

        /// <summary>
        /// Updates a user.
        /// </summary>
        bool UpdateUser(User user);

        /// <summary>
        /// Deletes the given users.
        /// </summary>
        List<UserBaseInfo> DeleteUsers(int[] userIds);

        /// <summary>
        /// Unlocks the given users.
        /// </summary>
        List<UserBaseInfo> UnlockUsers(int[] userIds);

        /// <summary>
        /// Checks whether the maximum number of users has been reached.
        /// </summary>
        bool IsMaxUserCountReached();

        /// <summary>
        /// Checks whether the login is already taken.
        /// </summary>
        bool IsUserExist(string userName, int? userId=null);
        
    }
}
