/*
 * Supplies Firebird SQL. Three statements use the Firebird-specific text with double-quoted
 * identifiers, and the rest reuse the shared QueriesCommon text.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string GetStartServerAgentInfo => QueriesFirebird.GetStartServerAgentInfo;

        /// <summary>
        /// Maps to Firebird's single-statement UPDATE OR INSERT rather than the two-step MS SQL
        /// batch.
        /// </summary>
        public override string InsertOrUpdateExtractFirmwarePackageFlag => QueriesFirebird.InsertOrUpdateExtractFirmwarePackageFlag;

        public override string UpdateServerAgentInfo => QueriesFirebird.UpdateServerAgentInfo;

        public override string SelectPackageId => QueriesCommon.SelectPackageId;

        public override string InsertPackageId => QueriesCommon.InsertPackageId;

        public override string RemovePackageInfo => QueriesCommon.RemovePackageInfo;
    }
}
