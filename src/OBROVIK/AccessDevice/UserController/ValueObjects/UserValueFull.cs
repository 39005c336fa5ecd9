/*
 * Extends UserValue with one settable flag; the second constructor forwards all seven user fields
 * unchanged to the base.
 */
namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    public class UserValueFull : UserValue
    {
        public UserValueFull()
        {
        }

        public UserValueFull(
            string userName,
            string userLogin,
            string userPassword,
            string userEmail,
            int userAuthority,
            string userAccountCode,
            string userNameKana)
            : base(userName, userLogin, userPassword, userEmail, userAuthority, userAccountCode, userNameKana)
        {
        }

        /// <summary>
        /// Neither constructor sets this, so it stays false until assigned.
        /// </summary>
        public bool IdDefaultDeviceAdmin { get; set; }
    }
}
