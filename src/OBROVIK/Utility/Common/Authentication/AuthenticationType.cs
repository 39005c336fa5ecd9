namespace OBROVIK.Utility.Common.Authentication
{
	/// <summary>
	/// How the holder of an access token signed in.
	/// </summary>
	public enum AuthenticationType
	{
		NotAuthenticated,
		Internal,
		Temporary,
		SessionWithTimeout,
		DomainUser
	}
}
