/*
 * Carries a new agent's values to CreateAgentDBParams, which turns each property into a parameter
 * for _createAgent. The generated agent_internal_id is not a property here; it comes back from the
 * insert.
 */
using OBROVIK.Utility.DomainModel.Gateway;

namespace OBROVIK.DataAccess.Data.Gateway.Model
{
    public  class CreateAgent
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
