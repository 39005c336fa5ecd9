/*
 * Unknown is member 0, so a default AuthenticatedUserType value is Unknown.
 */
namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    public enum AuthenticatedUserType
    {
        Unknown,
        Obrovik,
        Windows,
        Domain
    }
}
