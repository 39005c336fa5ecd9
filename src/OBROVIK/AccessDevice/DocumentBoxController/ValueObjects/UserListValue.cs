/*
 * Holds device users as UserValue entries identified in practice by login name. A list can start
 * empty, wrap an existing list, or be built from either of two device user-list results. AddUser
 * drops any user whose login is already present, and lookups scan the list comparing logins.
 */
using System.Collections.Generic;
using WUserList = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    public class UserListValue
    {
        private List<UserValue> users;
        public List<UserValue> Users
        {
            get { return users; }
        }

        public UserListValue()
        {
            users = new List<UserValue>();
        }

        /// <summary>
        /// Keeps the passed list itself, without copying it or removing duplicate logins.
        /// </summary>
        public UserListValue(List<UserValue> users)
        {
            this.users = users;
        }

        /// <summary>
        /// Reads the first UserCount entries of UserInfo; an entry whose login repeats an earlier
        /// one is skipped.
        /// </summary>
        public UserListValue(USER_INFO_LIST users)
        {
            this.users = new List<UserValue>();

            for (int i = 0; i < users.UserCount; i++)
            {
                UserValue current = new UserValue(users.UserInfo[i]);
                AddUser(current);
            }
        }

        /// <summary>
        /// Converts every user_information entry, skipping repeated logins as the other constructor
        /// does.
        /// </summary>
        public UserListValue(WUserList.get_user_information_listResponse users)
        {
            this.users = new List<UserValue>();

            for (int i = 0; i < users.user_information.Length; i++)
            {
                UserValue current = new UserValue(users.user_information[i]);
                AddUser(current);
            }
        }
        /// <summary>
        /// Returns the first user whose login matches exactly, or null when none does.
        /// </summary>
        public UserValue GetUser(string userLogin)
        {
            UserValue foundUser = null;

            foreach (UserValue v in users)
            {
                if (v.UserLogin.Equals(userLogin))
                {
                    foundUser = v;
                    break;
                }
            }


            return foundUser;
        }

        /// <summary>
        /// Accepts 0 to Count-1; with 3 users, for example, index 3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public UserValue GetUser(int index)
        {
            if (index < 0 || index >= users.Count)
                throw new System.IndexOutOfRangeException();

            return users[index];
        }

        public int GetUserIndex(UserValue searchedUser)
        {
            return GetUserIndex(searchedUser.UserLogin);
        }

        /// <summary>
        /// Returns the zero-based position of the first matching login, or -1 if there is none.
        /// </summary>
        public int GetUserIndex(string searchedUserLogin)
        {
            int userIndex = -1;

            int i = 0;
            foreach (UserValue v in users)
            {
                if (v.UserLogin.Equals(searchedUserLogin))
                {
                    userIndex = i;
                    break;
                }
                i += 1;
            }

            return userIndex;
        }

        /// <summary>
        /// A duplicate login is ignored without error, unlike ThumbnailListValue.AddThumbnail.
        /// </summary>
        public void AddUser(UserValue user)
        {
            if (!IsUserExists(user))
                users.Add(user);
        }

        public bool IsUserExists(UserValue user)
        {
            bool exists = false;

            foreach (UserValue v in users)
            {
                if (v.UserLogin.Equals(user.UserLogin))
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        public bool IsUserExists(string userLogin)
        {
            bool exists = false;

            foreach (UserValue v in users)
            {
                if (v.UserLogin.Equals(userLogin))
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        /// <summary>
        /// List.Remove uses default equality, and UserValue's Equals does not override
        /// object.Equals, so only the same instance is removed.
        /// </summary>
        public bool RemoveUser(UserValue user)
        {
            return users.Remove(user);
        }

        public void RemoveAllUser()
        {
            users.Clear();
        }
    }
}
