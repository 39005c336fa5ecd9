/*
 * Lists users-service route segments, with GetMainUrl appending the service segment to a base
 * address. GetUser holds a {userId} placeholder.
 */
namespace OBROVIK.Utility.DomainModel.Users
{
    public static class UsersRoutes
    {
        public const string RootURI = "users-service";
        public const string UserList = "user-list";
        public const string CheckPasswordPolicy = "password-policy";
        public const string GetUser = @"user/{userId}";
        public const string CreateUser = "create";
        public const string UpdateUser = "update";
        public const string DeleteUser = "delete";
        public const string IsMaxUserCountReached = "max-user-count-reached";
        public const string UnlockUsers = "unlock";
        public const string IsUserExist = "exist";
        /// <summary>
        /// Unlike the other constants, this one has a "users/" prefix, giving
        /// "h/users-service/users/login" when joined onto the main URL.
        /// </summary>
        public const string LoginUser = "users/login";

        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{RootURI}";
        }
    }
}
