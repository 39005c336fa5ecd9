/*
 * Supplies MS SQL text. The three dialect-specific statements use bracket-quoted identifiers, and
 * the rest reuse QueriesCommon, whose double-quoted identifiers SQL Server accepts when
 * QUOTED_IDENTIFIER is on.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string GetStartServerAgentInfo => Queries.GetStartServerAgentInfo;

        public override string InsertOrUpdateExtractFirmwarePackageFlag => Queries.InsertOrUpdateExtractFirmwarePackageFlag;

        public override string UpdateServerAgentInfo => Queries.UpdateServerAgentInfo;

        public override string SelectPackageId => QueriesCommon.SelectPackageId;

        public override string InsertPackageId => QueriesCommon.InsertPackageId;

        public override string RemovePackageInfo => QueriesCommon.RemovePackageInfo;
    }
}
