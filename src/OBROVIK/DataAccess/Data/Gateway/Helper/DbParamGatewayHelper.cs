/*
 * Builds the parameter sets for the statements in GatewayQueries. Each method calls
 * IDbController.CreateParameter with a name that matches a placeholder in the SQL, so the
 * parameters stay tied to the controller's own provider. The caller then hands the array or list
 * to that controller together with the matching query.
 */
using System.Collections.Generic;
using System.Data;

using OBROVIK.DataAccess.Data.Gateway.Model;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.Gateway.Helper
{
    public class DbParamGatewayHelper
    {
        internal static IDbDataParameter[] AgentIdDBParam(IDbController dbController, string agentId)
        {
            return new IDbDataParameter[]
            {
                   dbController.CreateParameter("agentId", agentId),
            };
        }

        internal static List<IDbDataParameter> CreateAgentDBParams(IDbController dbController, CreateAgent agent)
        {
            // Holds one entry for each column in _createAgent. Both enums are cast to int, so the
            // database stores their numeric values rather than their names.
            return new List<IDbDataParameter>()
            {
                   dbController.CreateParameter("agentId", agent.AgentId),
                   dbController.CreateParameter("deviceRestURL", agent.DeviceRestURL),
                   dbController.CreateParameter("userName", agent.UserName),
                   dbController.CreateParameter("password", agent.Password),
                   dbController.CreateParameter("accessCode", agent.AccessCode),
                   dbController.CreateParameter("description", agent.Description),
                   dbController.CreateParameter("connectionMode", (int)agent.ConnectionMode), 
                   dbController.CreateParameter("deviceRegistrationMode", (int)agent.DeviceRegistraionMode),
                   dbController.CreateParameter("accessToken", agent.AccessToken),
                   dbController.CreateParameter("refreshToken", agent.RefreshToken)
            };
        }

        /// <summary>
        /// Supplies the single value for _updateAccessToken, which applies to every Agent row.
        /// </summary>
        internal static IDbDataParameter[] UpdateAccessTokenDBParams(IDbController dbController, string accessToken)
        {
            return new IDbDataParameter[]
            {
                   dbController.CreateParameter("accessToken", accessToken),
            };
        }

		internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                   dbController.CreateParameter("deviceId", deviceId),
            };
        }
    }
}
