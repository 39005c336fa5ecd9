using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Reads and adds rows of the device user table. CurrentInnerIndex is the first row the
    /// device uses, so position i of the list is row i + CurrentInnerIndex - 1.
    /// </summary>
    public class UserListOp : UserOperator
    {
        private const int ROW_CREATE_AND_GO = 4;

        private readonly UserModel userModel;

        public UserListOp(UserModel userModel, IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            this.userModel = userModel;
            CurrentInnerIndex = 1;
        }

        public int CurrentInnerIndex { get; private set; }

        public void InitIndexing()
        {
            List<KeyValuePair<int, string>> rows = WalkColumn(USER_LOGIN);
            CurrentInnerIndex = rows.Count > 0 ? rows[0].Key : 1;
        }

        public void ReinitializeUserIndex()
        {
            InitIndexing();
        }

        public int RecalculateUserIndex(int index)
        {
            return index + CurrentInnerIndex - 1;
        }

        /// <summary>
        /// -1 when the device does not report a limit.
        /// </summary>
        public int GetMaximunAllowedUsers()
        {
            return SendGetIntMessage(USER_LIST_MAX_COUNT);
        }

        public int GetUsersCount()
        {
            return SendGetIntMessage(USER_LIST_COUNT);
        }

        /// <summary>
        /// Counts the slots 1 to MaxUsers that hold a login.
        /// </summary>
        public int GetRealUserCountWC1()
        {
            int count = 0;
            for (int i = 1; i <= userModel.MaxUsers; i++)
            {
                if (!String.IsNullOrEmpty(GetUserLogin(i)))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the row's login and the fields the model supports; null when the device does not
        /// answer them all. Passwords are not read back.
        /// </summary>
        public UserValueFull GetUserValue(int index)
        {
            List<string> keys = new List<string> { USER_LOGIN };
            if (userModel.IsNameSupported()) keys.Add(USER_NAME);
            if (userModel.IsEmailSupported()) keys.Add(USER_EMAIL);
            if (userModel.IsAuthoritySupported()) keys.Add(USER_AUTHORITY);
            if (userModel.IsAccountCodeSupported()) keys.Add(USER_ACCOUNT_CODE);
            if (userModel.IsNameKanaSupported()) keys.Add(USER_NAME_KANA);

            string[] values = SendGetMessage(keys, index);
            if (values.Length != keys.Count)
            {
                return null;
            }

            UserValueFull user = new UserValueFull();
            for (int i = 0; i < keys.Count; i++)
            {
                switch (keys[i])
                {
                    case USER_LOGIN: user.UserLogin = values[i]; break;
                    case USER_NAME: user.UserName = values[i]; break;
                    case USER_EMAIL: user.UserEmail = values[i]; break;
                    case USER_AUTHORITY: user.UserAuthority = int.TryParse(values[i], out int authority) ? authority : 0; break;
                    case USER_ACCOUNT_CODE: user.UserAccountCode = values[i]; break;
                    case USER_NAME_KANA: user.UserNameKana = values[i]; break;
                }
            }
            return user;
        }

        public UserValue GetUser(int index)
        {
            return GetUserValue(index);
        }

        public string GetUserLogin(int index)
        {
            return SendGetMessage(USER_LOGIN, index);
        }

        /// <summary>
        /// The row holding the login, or -1.
        /// </summary>
        public int GetUserIndex(string login)
        {
            foreach (KeyValuePair<int, string> row in WalkColumn(USER_LOGIN))
            {
                if (row.Value.Equals(login))
                {
                    return row.Key;
                }
            }
            return -1;
        }

        public bool IsUserExists(string login)
        {
            return GetUserIndex(login) != -1;
        }

        public bool CheckIfUserExsistsOnDevice(UserValue user)
        {
            return IsUserExists(user.UserLogin);
        }

        /// <summary>
        /// Creates the row after the last one in use and sets its login; the other fields are
        /// written by UserEditOp. Returns the new row.
        /// </summary>
        public int AddUser(UserValue user)
        {
            List<KeyValuePair<int, string>> rows = WalkColumn(USER_LOGIN);
            int index = rows.Count > 0 ? rows[rows.Count - 1].Key + 1 : CurrentInnerIndex;
            SetField(USER_STATUS, ROW_CREATE_AND_GO, index, OperationStatusInfo.CannotSetLogin);
            SetField(USER_LOGIN, user.UserLogin, index, OperationStatusInfo.CannotSetLogin);
            return index;
        }
    }
}
