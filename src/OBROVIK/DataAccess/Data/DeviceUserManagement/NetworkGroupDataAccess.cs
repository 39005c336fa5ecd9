/*
 * Stores and loads per-device network authentication data: network groups, the group-authorization
 * flag, authentication server settings and the device's domain names. NetworkGroupDataAccess takes
 * each SQL text from a QueryProvider obtained once in its constructor, then for each call opens a
 * fresh controller, binds parameters through DbParamsHelper, runs the statement and maps rows back
 * with the converter classes. No connection or transaction is kept between calls. Each "save"
 * replaces rows wholesale: the device's existing rows are deleted, then the new set is inserted.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Abstract;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Converter;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Helper;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement
{
    /// <summary>
    /// Every public method is keyed by deviceId and wraps its work in a using block, so the
    /// controller is disposed even when a statement throws.
    /// </summary>
    public sealed class NetworkGroupDataAccess : BaseDataAccess,INetworkGroupDataAccess
    {
        /// <summary>
        /// Holds the dialect-specific SQL texts. It is set once in the constructor and shared
        /// read-only by every method.
        /// </summary>
        private readonly QueryProvider _provider;
        public NetworkGroupDataAccess()
        {
            // The factory receives the base QueryProvider type and both the MsSql and Firebird
            // provider types together with Settings, and returns the provider instance that all
            // later queries come from.
            this._provider = DbController.DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public IEnumerable<NetworkGroup> SelectNetworkGroups(string deviceId)
        {
            IEnumerable<NetworkGroup> groups = null;
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                groups = controller.Select(this._provider.SelectNetworkGroups, parameters,
                    convertor: NetworkGroupConverter.GetNetworkGroups);
            }
            return groups;
        }

        public void RemoveNetworkGroups(string deviceId, IEnumerable<uint> groupIds)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                // The delete text is built from the id list itself, while deviceId is bound as a
                // parameter, so each distinct set of ids produces a distinct statement.
                var query = this._provider.DeleteNetworkGroups(groupIds);
                controller.ExecuteNonQuery(query, parameters);
            }
        }

        /// <summary>
        /// Removes every network group of the device in one statement, the same
        /// DeleteAllNetworkGroups text that SaveNetworkGroups runs first.
        /// </summary>
        public void RemoveNetworkGroupsAll(string deviceId)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                controller.ExecuteNonQuery(this._provider.DeleteAllNetworkGroups, parameters);
            }
        }

        /// <summary>
        /// Replaces the device's groups: it deletes all existing groups, then inserts each given
        /// group. It returns true only if every insert affected exactly one row. For example,
        /// inserts affecting 1, 1 and 0 rows give false, and an empty list clears the groups and
        /// returns true. groups must not be null.
        /// </summary>
        public bool SaveNetworkGroups(string deviceId, IEnumerable<NetworkGroup> groups)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                bool result = true;
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                // The delete's row count is overwritten by the first insert and takes no part in
                // the result.
                int count = controller.ExecuteNonQuery(this._provider.DeleteAllNetworkGroups, parameters);
                foreach (var group in groups)
                {
                    parameters = DbParamsHelper.CreateNetworkGroupDbParams(controller, deviceId, group);
                    count = controller.ExecuteNonQuery(this._provider.SaveNetworkGroup, parameters);
                    // ExecuteNonQuery has already run before this line, so a failed insert does
                    // not stop the remaining groups from being inserted; it only latches the
                    // result to false.
                    result = result && (count == 1);
                }
                return result;
            }
        }

        public DeviceAuthenticationSettings SelectDeviceAuthenticationSettings(string deviceId)
        {
            DeviceAuthenticationSettings result = null;
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                result = controller.Select(this._provider.SelectAuthenticationSetting, parameters,
                        convertor: DeviceAuthenticationSettingsConverter.GetSingleAuthenticationSetting);
                // Domains are loaded only when a settings row was found. The device-id parameters
                // are reused because the domain query needs nothing else.
                if (result != null)
                {
                    result.DomainNames = controller.Select(this._provider.SelectDeviceDomains, parameters,
                        convertor: DeviceAuthenticationSettingsConverter.GetMultipleDomains);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the settings row, then the group-authorization flag, then replaces the domain
        /// list, in that order. The return value reflects only the first statement: count == 1.
        /// settings and settings.DomainNames must not be null.
        /// </summary>
        public bool SaveDeviceAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateAuthenticationSettingsDbParams(controller, deviceId, settings);
                int count = controller.ExecuteNonQuery(this._provider.SaveAuthenticationSetting, parameters);

                parameters = DbParamsHelper.CreateNetworkGroupSettingsDbParams(controller, deviceId, settings.GroupAuthorization);
                controller.ExecuteNonQuery(this._provider.SaveNetworkGroupSetting, parameters);

                parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                // The old domains are deleted before inserting, so repeated saves do not pile up
                // duplicate domain rows. An empty DomainNames leaves the device with no domains.
                controller.ExecuteNonQuery(this._provider.DeleteDeviceDomains, parameters);

                foreach (var domain in settings.DomainNames)
                {
                    parameters = DbParamsHelper.CreateDeviceDomainParams(controller, deviceId, domain);
                    controller.ExecuteNonQuery(this._provider.InsertDeviceDomains, parameters);
                }

                return count == 1;
            }
        }

        /// <summary>
        /// Network groups, the group setting and domains are cleared separately, through
        /// RemoveNetworkGroupsAll and RemoveNetworkGroupSettings.
        /// </summary>
        public void RemoveDeviceAuthenticationSettings(string deviceId)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                controller.ExecuteNonQuery(this._provider.DeleteAuthenticationSetting, parameters);
            }
        }

        /// <summary>
        /// Reads only the group-authorization flag. SelectDeviceAuthenticationSettings also reads
        /// this column through its join.
        /// </summary>
        public NetworkGroupSettings SelectNetworkGroupSettings(string deviceId)
        {
            NetworkGroupSettings result = null;
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                result = controller.Select(this._provider.SelectNetworkGroupSetting, parameters,
                    convertor: NetworkGroupSettingConverter.GetSingleNetworkGroupSettings);
            }
            return result;
        }

        public void RemoveNetworkGroupSettings(string deviceId)
        {
            using (DbController.Controller.IDbController controller = DbController.DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = DbParamsHelper.CreateDeviceIdParams(controller, deviceId);
                controller.ExecuteNonQuery(this._provider.DeleteNetworkGroupSetting, parameters);
            }
        }
    }
}
