/*
 * Starts at 1, so a default zero is neither Obrovik nor Domain.
 */
namespace OBROVIK.Utility.DomainModel.Users.Enums
{
    public enum UserType
    {
        Obrovik = 1,
        Domain = 2
    }
}
