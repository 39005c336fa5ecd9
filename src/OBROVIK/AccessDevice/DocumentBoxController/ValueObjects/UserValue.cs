/*
 * Describes one device user by ID, display name, login, kana reading and an optional password, and
 * can be built from either of two device user-record types.
 */
using System;

using OBROVIK.AccessDevice.DocumentBoxController;

using WUserList = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class UserValue
    {
        public const string NOT_SUPPORTED = "N/A";

        private string _userId;
        public string UserID
        {
            get { return this._userId; }
            set { this._userId = value; }
        }

        private string _userName;
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        private string _userLogin;
        public string UserLogin
        {
            get { return this._userLogin; }
            set { this._userLogin = value; }
        }

        private string _userNameKana;
        public string UserNameKana
        {
            get { return this._userNameKana; }
            set { this._userNameKana = value; }
        }

        private string _userPassword;
        public string UserPassword
        {
            get { return this._userPassword; }
            set { this._userPassword = value; }
        }

        public UserValue() { }

        /// <summary>
        /// Used for credentials; ID, name and kana stay null.
        /// </summary>
        public UserValue(string userLogin, string userPassword)
        {
            _userLogin = userLogin;
            _userPassword = userPassword;
        }

        public UserValue(string userId, string userName, string userLogin, string userNameKana)
        {
            _userId = userId;
            _userName = userName;
            _userLogin = userLogin;
            _userNameKana = userNameKana;
        }

        /// <summary>
        /// Copies the four identity fields from a USER_INFO record; the password stays null.
        /// </summary>
        public UserValue(USER_INFO user)
        {
            _userId = user.UserID;
            _userName = user.UserName;
            _userLogin = user.UserLoginName;
            _userNameKana = user.UserNameKana;
        }

        /// <summary>
        /// The numeric id is turned into its string form, so 42 becomes "42"; the password stays
        /// null.
        /// </summary>
        public UserValue(WUserList.USER_INFORMATION_ENTRY user)
        {
            UserName = user.user_name;
            UserLogin = user.login_user_name;
            UserID = user.id.ToString();
            UserNameKana = user.furigana;
        }

        /// <summary>
        /// The copy leaves out the password.
        /// </summary>
        public object Clone()
        {
            return new UserValue(_userId, _userName, _userLogin, _userNameKana);
        }


        /// <summary>
        /// Compares ID, name, login and kana but never the password. It is not an override, so
        /// collection lookups keep reference equality.
        /// </summary>
        public bool Equals(object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                UserValue ud = (UserValue)o;
                return (ud.UserID.Equals(_userId)
                        && ud.UserName.Equals(_userName)
                        && ud.UserLogin.Equals(_userLogin)
                        && ud.UserNameKana.Equals(_userNameKana));
            }
            return false;
        }
    }
}
