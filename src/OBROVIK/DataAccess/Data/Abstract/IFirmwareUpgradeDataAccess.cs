/*
 * Declares firmware package bookkeeping keyed by package id: registering an id, setting its
 * extracted flag, and reading and updating its server agent information. Removal is keyed by
 * package path instead.
 */
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IFirmwareUpgradeDataAccess
    {
        StartServerAgentInfo GetStartServerAgentInfo(string packageId);
        bool InsertOrUpdateExtractFirmwarePackageFlag(string packageId, bool isExtracted);
        bool UpdateServerAgentInfo(string packageId, ServerAgentInfo agentInfo);
        bool InsertPackageId(string packageId);
        /// <summary>
        /// Takes a package path, unlike the other members, which take a package id.
        /// </summary>
        void RemovePackageInformation(string packagePath);
    }
}
