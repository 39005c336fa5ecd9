namespace OBROVIK.DataAccess.Data.Certificate.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    /// <summary>
    /// Each property returns the SQL for one operation, written for the database the subclass
    /// targets.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary> Selects the certificate content. </summary>
        public abstract string SelectCertificateContent { get; }

        /// <summary> Gets the protocols constraints. </summary>
        public abstract string GetProtocolsConstraints { get; }

        /// <summary> Inserts or updates the protocol constraints. </summary>
        public abstract string InsertOrUpdateProtocolConstraints { get; }
    }
}
