/*
 * Locks and unlocks the device's user list through the single value at USER_LIST_SECURITY_LOCK.
 * Locking writes fifteen bytes of value 70. Unlocking writes a message holding the admin login and
 * password, reads the value back, and if it isn't "F", sends the message again with a
 * local-authentication flag appended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.HyPASController.Types;

namespace OBROVIK.AccessDevice.HyPASController.Operators
{
    internal class UserSecurityOp : BaseOperator
    {
        private const byte LOCAL_AUTHENTICATION = 1;

        private const string SECURITY_UNLOCKED_MASK = "F";

        private UserValue adminValue;

        public UserSecurityOp(UserValue adminValue, IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            this.adminValue = adminValue;
        }

        public bool LockSecurity()
        {
            byte[] data = { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };
            return SendSetMessage(USER_LIST_SECURITY_LOCK, data);
        }

        public bool UnLockSecurity()
        {
            byte[] data = GenerateSecurityMessage(this.adminValue, false);
            // The first attempt omits the flag and uses the overload that takes 30000 as an extra
            // first argument. The returned bool comes from the last send made, not from the
            // read-back check.
            bool result = this.SendSetMessage(30000, USER_LIST_SECURITY_LOCK, data);
            if (!IsSecurityUnlocked())
            {
                data = GenerateSecurityMessage(this.adminValue, true);
                result = this.SendSetMessage(30000, USER_LIST_SECURITY_LOCK, data);
            }
            return result;
        }

        public bool IsSecurityUnlocked()
        {
            bool securityUnLocked = false;
            String securityCode = SendGetMessage(USER_LIST_SECURITY_LOCK);
            // The reply must equal "F" exactly, using an ordinal, case-sensitive comparison.
            if (securityCode.Equals(SECURITY_UNLOCKED_MASK))
            {
                securityUnLocked = true;
            }
            return securityUnLocked;
        }

        public static byte[] GenerateSecurityMessage(UserValue user, bool isLocalAuth)
        {
            return GenerateSecurityMessage(user.UserLogin, user.UserPassword, isLocalAuth);
        }

        public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            passwordString = passwordString ?? "";
            byte[] data;
            byte[] loginBytes = encoding.GetBytes(loginString);
            byte[] passwordBytes = encoding.GetBytes(passwordString);
            // Layout: a login length byte, the login bytes, a password length byte, the password
            // bytes, then a trailing 1 for local authentication. For example, "admin" and "pw"
            // give [5,'a','d','m','i','n',2,'p','w'], which is 9 bytes, or 10 with the flag. A
            // null password is sent as empty, and each length occupies one byte.
            byte loginLength = (byte)loginBytes.Length;
            byte passwordLength = (byte)passwordBytes.Length;
            if (!isLocalAuth)
            {
                data = new byte[1 + loginLength + 1 + passwordLength];
            }
            else
            {
                data = new byte[1 + loginLength + 1 + passwordLength + 1];
            }
            byte[] temp = { loginLength };
            temp.CopyTo(data, 0);
            loginBytes.CopyTo(data, 1);
            temp[0] = passwordLength;
            temp.CopyTo(data, 1 + loginLength);
            passwordBytes.CopyTo(data, 1 + loginLength + 1);
            if (isLocalAuth)
            {
                data[data.Length - 1] = LOCAL_AUTHENTICATION;
            }
            return data;
        }
    }
}
