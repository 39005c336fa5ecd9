using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using HyPasUserSecurityOp = OBROVIK.AccessDevice.HyPASController.Operators.UserSecurityOp;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Locks and unlocks the device user table and the accounting table with the admin
    /// credentials given at construction. A table reads "F" while it is unlocked.
    /// </summary>
    public class UserSecurityOp : UserOperator
    {
        private const string SECURITY_UNLOCKED_MASK = "F";

        private static readonly byte[] LOCK_DATA = { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };

        private readonly UserValue adminValue;

        public UserSecurityOp(UserValue adminValue, IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            this.adminValue = adminValue;
        }

        public bool LockSecurity()
        {
            return SendSetMessage(USER_LIST_SECURITY_LOCK, LOCK_DATA);
        }

        public bool UnLockSecurity()
        {
            return Unlock(USER_LIST_SECURITY_LOCK);
        }

        public bool IsSecurityUnlocked()
        {
            return IsUnlocked(USER_LIST_SECURITY_LOCK);
        }

        public bool LockAccounting()
        {
            return SendSetMessage(ACCOUNTING_SECURITY_LOCK, LOCK_DATA);
        }

        public bool UnlockAccounting()
        {
            return Unlock(ACCOUNTING_SECURITY_LOCK);
        }

        /// <summary>
        /// Sends the login message without the local-authentication byte first, and with it when
        /// the table still reads locked.
        /// </summary>
        private bool Unlock(string key)
        {
            byte[] data = HyPasUserSecurityOp.GenerateSecurityMessage(adminValue.UserLogin, adminValue.UserPassword, false);
            bool result = SendSetMessage(30000, key, data);
            if (!IsUnlocked(key))
            {
                data = HyPasUserSecurityOp.GenerateSecurityMessage(adminValue.UserLogin, adminValue.UserPassword, true);
                result = SendSetMessage(30000, key, data);
            }
            return result;
        }

        private bool IsUnlocked(string key)
        {
            return SendGetMessage(key).Equals(SECURITY_UNLOCKED_MASK);
        }
    }
}
