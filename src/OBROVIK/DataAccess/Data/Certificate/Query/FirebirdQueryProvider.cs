/*
 * Supplies the Firebird text for each query that the certificate data access runs, taken from the
 * Firebird constants in Queries through the static using. CertificateDataAccess reads this text
 * only through the QueryProvider base type.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using static OBROVIK.DataAccess.Data.Certificate.Queries;

namespace OBROVIK.DataAccess.Data.Certificate.Query
{

    public sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Properties
        public override string SelectCertificateContent => SelectCertificateContentFirebird;
        public override string GetProtocolsConstraints => GetProtocolsConstraintsFirebird;
        public override string InsertOrUpdateProtocolConstraints => InsertOrUpdateProtocolConstraintsFirebird;
        #endregion
    }
}
