/*
 * Contract for a key-value configuration store with both string and typed generic access. It also
 * has a password policy update that takes a PasswordChangeReason along with the policy.
 */
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface ISystemConfigurationDataAccess
    {
        string GetValue(string key);
        /// <summary>
        /// The class constraint limits T to reference types, here and in the generic SetValue.
        /// </summary>
        T GetValue<T>(string key)
            where T : class;

        void SetValue(string key, string value);
        void SetValue<T>(string key, T value)
            where T : class;

        void UpdatePolicyAndForcePasswordChange(string key, PasswordPolicySettings value, PasswordChangeReason passwordChangeReason);

        /// <summary>
        /// Whether toners are re-enrolled by themselves ("AutoReEnrollment" is "true").
        /// </summary>
        bool IsAutoReEnrollmentEnabled();
    }
}
