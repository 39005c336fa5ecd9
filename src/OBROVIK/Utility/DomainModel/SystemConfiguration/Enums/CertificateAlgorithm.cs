namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The implicit values follow declaration order, so adding new algorithms at the end keeps any
    /// stored numbers valid.
    /// </summary>
    public enum CertificateAlgorithm
    {
        /// <summary>
        /// MD4 digest algorithm. 
        /// </summary>
        MD4,

        /// <summary>
        /// MD5 digest algorithm.
        /// </summary>
        MD5,

        /// <summary>
        /// MDC2 digest algorithm.
        /// </summary>
        MDC2,

        /// <summary>
        /// RMD160 digest algorithm.
        /// </summary>
        RMD160,


        /// <summary>
        /// SHA160 digest algorithm.
        /// </summary>
        SHA,

        /// <summary>
        /// SHA2 digest algorithm
        /// </summary>
        SHA2,
    }
}
