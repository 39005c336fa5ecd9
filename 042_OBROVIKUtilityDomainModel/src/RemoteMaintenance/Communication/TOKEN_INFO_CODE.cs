namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Information code of a GetTokenResponse.
    /// </summary>
    public enum TOKEN_INFO_CODE
    {
    }
}
