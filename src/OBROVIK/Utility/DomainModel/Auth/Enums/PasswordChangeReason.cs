/*
 * None is member 0, so an unset reason reads as None.
 */
namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    public enum PasswordChangeReason
    {
        None,
        InitialLogin,
        PasswordPolicyChanged,
        PasswordExpired
    }
}
