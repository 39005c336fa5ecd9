/*
 * Builds and runs a single UPDATE on the DeviceConnectionParams row of one device, writing only
 * the connection settings that carry a value. ExecuteCommand asks
 * CreateUpdateConnectionParamsQuery for the SET list. That method calls
 * AddDeviceConnectionParameter once per column, which appends both the SQL fragment and its
 * matching parameter. The WHERE clause and the deviceId parameter are added last, and the call
 * succeeds only when exactly one row is updated.
 */
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.Data.Device.Query;
using OBROVIK.Utility.DomainModel.Device;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    class UpdateConnectionParamsExecutor
    {
        private readonly IDbController dbController;
        private readonly QueryProvider queryProvider;

        public UpdateConnectionParamsExecutor(IDbController dbController, QueryProvider queryProvider)
        {
            this.dbController = dbController;
            this.queryProvider = queryProvider;
        }

        public bool ExecuteCommand(string deviceId, UpdateDeviceConnectionParams connectionParams)
        {
            StringBuilder updateQuery = new StringBuilder();
            updateQuery.Append("UPDATE \"DeviceConnectionParams\" SET ");

            // The out list already holds one parameter per column in the SET list. The deviceId
            // parameter is appended to it below.
            var updateQueryPart = CreateUpdateConnectionParamsQuery(connectionParams, out List<IDbDataParameter> parameters);
            updateQuery.Append(updateQueryPart);

            String deviceIdPart = " WHERE \"device_id\" = @deviceId";
            updateQuery.Append(deviceIdPart);

            parameters.Add(dbController.CreateParameter("deviceId", deviceId));

            // Returns true only when exactly one row is affected. A deviceId with no row gives 0
            // and therefore false.
            return dbController.ExecuteNonQuery(updateQuery.ToString(), parameters.ToArray()) == 1;
        }

        private string CreateUpdateConnectionParamsQuery(
            UpdateDeviceConnectionParams connectionParams, out List<IDbDataParameter> parameters)
        {
            StringBuilder builder = new StringBuilder();
            parameters = new List<IDbDataParameter>();

            // Columns are written in this fixed order. For example, with only IsUseSSL and TcpPort
            // set, the SET list becomes "is_use_ssl" = @is_use_ssl,"tcp_ip_port" = @tcp_ip_port
            // and two parameters are created.
            AddDeviceConnectionParameter(builder, parameters, "is_use_ssl", connectionParams.IsUseSSL);
            AddDeviceConnectionParameter(builder, parameters, "use_snmpv1_v2", connectionParams.IsUseSnmpv1v2);
            AddDeviceConnectionParameter(builder, parameters, "use_snmpv3", connectionParams.IsUseSnmpv3);
            AddDeviceConnectionParameter(builder, parameters, "v3_authentication", connectionParams.SnmpV3Authentycation);
            AddDeviceConnectionParameter(builder, parameters, "login_type", connectionParams.AuthenticationType);
            AddDeviceConnectionParameter(builder, parameters, "command_center_password", connectionParams.CommandCenterPassword);
            AddDeviceConnectionParameter(builder, parameters, "password", connectionParams.LoginPassword);
            AddDeviceConnectionParameter(builder, parameters, "username", connectionParams.LoginUserName);
            AddDeviceConnectionParameter(builder, parameters, "read_community", connectionParams.ReadCommunity);
            AddDeviceConnectionParameter(builder, parameters, "snmp_retries", connectionParams.SnmpRetries);
            AddDeviceConnectionParameter(builder, parameters, "snmp_timeout", connectionParams.SnmpTimeout);
            AddDeviceConnectionParameter(builder, parameters, "v3_encription_type", connectionParams.SnmpV3EncryptionType);
            AddDeviceConnectionParameter(builder, parameters, "write_community", connectionParams.WriteCommunity);
            AddDeviceConnectionParameter(builder, parameters, "tcp_ip_port", connectionParams.TcpPort);
            AddDeviceConnectionParameter(builder, parameters, "v3_username", connectionParams.SnmpV3UserName);
            AddDeviceConnectionParameter(builder, parameters, "v3_password", connectionParams.SnmpV3Password);
            AddDeviceConnectionParameter(builder, parameters, "v3_is_encription", connectionParams.SnmpV3IsEncryption);
            AddDeviceConnectionParameter(builder, parameters, "v3_authentication_method", connectionParams.SnmpV3AuthentycationMethod);
            AddDeviceConnectionParameter(builder, parameters, "v3_context_name", connectionParams.SnmpV3ContextName);

            return builder.ToString();
        }

        private void AddDeviceConnectionParameter(
            StringBuilder builder, List<IDbDataParameter> parameters, string dbParameter, Object value)
        {
            // A null value leaves its column untouched, so this update can change settings but
            // never set a column to NULL.
            if (value != null)
            {
                // The comma goes before every entry except the first, so skipped nulls leave no
                // stray separators.
                if (builder.Length != 0)
                {
                    builder.Append(",");
                }
                // The column name doubles as the parameter name. It is pasted into the SQL text,
                // while the value travels only as a parameter.
                builder.Append("\"" + dbParameter + "\" = @" + dbParameter);
                // Enum values are stored as their number. Unboxing a boxed enum to int works only
                // when its underlying type is int; otherwise it throws InvalidCastException.
                object parameterValue = value is Enum ? (int)value : value;
                parameters.Add(dbController.CreateParameter(dbParameter, parameterValue));
            }
        }
    }

}
