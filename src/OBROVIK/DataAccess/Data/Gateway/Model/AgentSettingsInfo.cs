/*
 * Holds the settings of one gateway agent. Its ten properties match CreateAgent and the columns
 * that _getAgentInfo selects, with connection and registration modes typed as enums.
 */
using OBROVIK.Utility.DomainModel.Gateway;

namespace OBROVIK.DataAccess.Data.Gateway.Model
{
    public class AgentSettingsInfo
    {
        public string AgentId { get; set; }
        public string DeviceRestURL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        public string AccessCode { get; set; }
        public ConnectionMode ConnectionMode { get; set; }
        public DeviceRegistrationMode DeviceRegistraionMode { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
