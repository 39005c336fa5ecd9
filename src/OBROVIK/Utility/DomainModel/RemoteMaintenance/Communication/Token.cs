/*
 * Holds an access token together with its client id and refresh token.
 */
namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    public class Token 
    {
        public string AccessToken { get; set; }

        public string ClientId { get; set; }

        public string RefreshToken { get; set; }
    }
}
