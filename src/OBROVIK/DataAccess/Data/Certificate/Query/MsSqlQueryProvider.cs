/*
 * Supplies the MS SQL Server text for each certificate query, returning the MsSql constants from
 * Queries through the static using. CertificateDataAccess reads this text only through the
 * QueryProvider base type, so both providers must override the same three properties.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using static OBROVIK.DataAccess.Data.Certificate.Queries;

namespace OBROVIK.DataAccess.Data.Certificate.Query
{
    /// <summary>
    /// Ms Sql query provider.
    /// </summary>
    public sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Properties
        public override string SelectCertificateContent => SelectCertificateContentMsSql;
        public override string GetProtocolsConstraints => GetProtocolsConstraintsMsSql;
        public override string InsertOrUpdateProtocolConstraints => InsertOrUpdateProtocolConstraintsMsSql;
        #endregion
    }
}
