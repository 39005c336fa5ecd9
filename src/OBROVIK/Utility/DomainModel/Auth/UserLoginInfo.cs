/*
 * Plain pair of user id and stored hash string, with no serialization attributes.
 */
namespace OBROVIK.Utility.DomainModel.Auth
{
    public class UserLoginInfo
    {
        public int UserId { get; set; }
        public string HashPass { get; set; }
    }
}
