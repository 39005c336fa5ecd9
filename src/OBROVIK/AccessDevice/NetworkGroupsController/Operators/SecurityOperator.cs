using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using HyPasUserSecurityOp = OBROVIK.AccessDevice.HyPASController.Operators.UserSecurityOp;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Operators
{
    /// <summary>
    /// Unlocks and locks the group table (PAC security) and the user list of the device with the
    /// credentials given at construction. A table reads "F" while it is unlocked.
    /// </summary>
    internal sealed class SecurityOperator : BaseOperator
    {
        private const int MIN_TIMEOUT = 30000;

        private const string SECURITY_UNLOCKED_MASK = "F";

        private static readonly byte[] LOCK_DATA = { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };

        private readonly string _login;
        private readonly string _password;
        private readonly bool _isLocalAuthentication;

        /// <param name="credentials">User name and password</param>
        /// <param name="isLocalAuthentication">Whether the device checks them against its local users</param>
        /// <param name="snmpController">The owning PAC controller, or null</param>
        public SecurityOperator(string[] credentials, bool isLocalAuthentication, SnmpPACController snmpController)
            : base(snmpController)
        {
            _login = credentials[0];
            _password = credentials[1];
            _isLocalAuthentication = isLocalAuthentication;
        }

        public bool UnlockSecurity()
        {
            return Unlock(MIB.KmPacSecurityLock);
        }

        public bool LockSecurity()
        {
            return SendSetMessage(MIN_TIMEOUT, MIB.KmPacSecurityLock, LOCK_DATA);
        }

        public bool IsSecurityUnlocked()
        {
            return SendGetMessage(MIB.KmPacSecurityLock).Equals(SECURITY_UNLOCKED_MASK);
        }

        public bool UnLockUsersSecurity()
        {
            return Unlock(MIB.KmUserListSecurtyLock);
        }

        public bool LockUsersSecurity()
        {
            return SendSetMessage(MIN_TIMEOUT, MIB.KmUserListSecurtyLock, LOCK_DATA);
        }

        public bool IsUsersSecurityUnlocked()
        {
            return SendGetMessage(MIB.KmUserListSecurtyLock).Equals(SECURITY_UNLOCKED_MASK);
        }

        private bool Unlock(string oid)
        {
            byte[] data = HyPasUserSecurityOp.GenerateSecurityMessage(_login, _password, _isLocalAuthentication);
            return SendSetMessage(MIN_TIMEOUT, oid, data);
        }
    }
}
