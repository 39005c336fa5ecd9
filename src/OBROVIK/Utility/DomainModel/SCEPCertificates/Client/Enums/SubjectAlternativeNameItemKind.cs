namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client.Enums
{
    /// <summary>
    /// Contains enum of subject alternative name item kind.
    /// </summary>
    public enum SubjectAlternativeNameItemKind
    {
        /// <summary>
        /// Values start at 1, so 0 is no valid kind.
        /// </summary>
        Dns = 1,

        Ip = 2,

        Email = 3
    }
}
