/*
 * Maps rows holding the enable_group_authorization flag into NetworkGroupSettings, either all rows
 * as a list or only the first row, by passing one row reader to DbEntityConverter.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Converter
{
    public sealed class NetworkGroupSettingConverter
    {
        private static NetworkGroupSettings ReadNetworkGroupSettingsRow(IDataReader reader)
        {
            return new NetworkGroupSettings
            {
                IsGroupAuthorizationEnabled = reader.GetBoolean(reader.GetOrdinal("enable_group_authorization"))
            };
        }

        internal static List<NetworkGroupSettings> GetMultipleNetworkGroupSettings(IDataReader dataReader)
        {
            return DbEntityConverter.ModelsFrom(dataReader, ReadNetworkGroupSettingsRow);
        }

        /// <summary>
        /// Returns null when there is no row; only the first row is used.
        /// </summary>
        internal static NetworkGroupSettings GetSingleNetworkGroupSettings(IDataReader dataReader)
        {
            return DbEntityConverter.ModelFrom(dataReader, ReadNetworkGroupSettingsRow);
        }
    }
}
