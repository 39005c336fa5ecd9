/*
 * Turns reader results from firmware package queries into domain values. Both methods advance the
 * reader themselves and look only at the first row.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Converters
{
    internal static class FirmwareUpgradeConverter
    {
        /// <summary>
        /// Returns null when there is no row. Server details are attached only when server_url is
        /// non-empty, so a row holding just the package id and the flag gives an object whose
        /// ServerAgentInfo is null.
        /// </summary>
        internal static StartServerAgentInfo GetServerAgentInfo(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            var agentInfo = new StartServerAgentInfo
            {
                IsExtractionStarted = dataReader.GetBoolean(dataReader.GetOrdinal("is_extraction_started"))
            };

            var serverUrl = dataReader.GetStringNullable("server_url");

            if (!string.IsNullOrEmpty(serverUrl))
            {
                agentInfo.ServerAgentInfo = new ServerAgentInfo
                {
                    ServerUrl = serverUrl,
                    FilePath = dataReader.GetString(dataReader.GetOrdinal("file_path")),
                    ServerType = dataReader.GetEnum<ServerType>("server_type"),
                    ServerSubnet = dataReader.GetStringNullable("server_subnet")
                };
            }

            return agentInfo;
        }
        
        /// <summary>
        /// The loop body returns on the first row. The result is false when there are no rows or
        /// when package_id is empty.
        /// </summary>
        internal static bool IsPackageExist(IDataReader dataReader)
        {
            while (dataReader.Read())
            {
                return !string.IsNullOrEmpty(dataReader.GetString(dataReader.GetOrdinal("package_id")));
            }

            return false;
        }
    }
}
