/*
 * Unregisters devices on a remote maintenance server while presenting itself as an agent with a
 * random id. The constructor fixes the agent id and the options. UnregisterAsync then creates an
 * HTTP client whose token request is built from those options. It posts the agent, posts the
 * device ids in update mode and posts the agent again in update mode, awaiting each call in turn.
 * The three Build helpers turn the agent id, options and device ids into the request objects.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
using OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication;
using OBROVIK.Utility.RemoteMaintenance.Clients;

 namespace OBROVIK.Worker.DeviceRegistration.Services {
    internal class RemoteServerManager {

        private static readonly Random _random = new Random();

        private readonly string _agentId;
        private readonly RegistrationOptions _options;

        public RemoteServerManager(RegistrationOptions options) {
            // Next's upper bound is exclusive, so the suffix is a number from 10000 to 99998; for
            // example, 12345 gives DRD_TOOL_AGENT_12345. The static Random draws a fresh number
            // for each instance.
            _agentId = $"DRD_TOOL_AGENT_{_random.Next(10000, 99999)}";

            _options = options;
        }

        public async Task UnregisterAsync(string[] deviceIds) {

            // The token request is built once here and handed to the client, and its grant type
            // depends on whether Credentials is set.
            var client = new HttpRemoteServerClient(_options.ServerUrl, ApiLevel.Media, BuildGetTokenRequest());

            // The first post uses the overload without a mode, while the final one repeats the
            // same agent payload with PostAgentMode.Update.
            await client.PostAgentAsync(BuildPostAgentRequest());

            await client.PostDevicesAsync(PostDeviceMode.Update, BuildPostDevicesRequest(deviceIds));

            await client.PostAgentAsync(PostAgentMode.Update, BuildPostAgentRequest());

        }

        /// <summary>
        /// Builds a single agent entry from the instance's agent id; the type, version entry,
        /// max_commands and time_zone are fixed values.
        /// </summary>
        private PostAgentRequest BuildPostAgentRequest(){
            return new PostAgentRequest() {
                    agent = new AGENT_ENTRY[] {
                        new AGENT_ENTRY() {
                            agent_id = _agentId,
                            agent_properties = new AGENT_PROPERTIES_ENTRY() {
                                agent_type = AGENT_TYPE.DRD_TOOL,
                                version_information = new AGENT_VERSION_ENTRY[] { 
                                    new AGENT_VERSION_ENTRY() { 
                                        type = AGENT_VERSION_INFORMATION_TYPE.NOT_SPECIFIED,
                                        version = "version"
                                    }
                                },
                                capabilities = new AGENT_CAPABILITIES_ENTRY() { 
                                    max_commands = 0x00000001
                                },
                                time_zone = 900,
                            },
                        }
                    }
                };
        }

        /// <summary>
        /// Each id becomes a DEVICE_ENTRY holding only device_id. An empty array yields an empty
        /// device list, and a null array makes Select throw ArgumentNullException.
        /// </summary>
        private PostDevicesRequest BuildPostDevicesRequest(string[] deviceIds){
            return new PostDevicesRequest {
                    device = deviceIds.Select<string, DEVICE_ENTRY>(id => {
                        return new DEVICE_ENTRY {
                            device_id = id,
                        };
                    }).ToArray(),
                };
        } 

        private GetTokenRequest BuildGetTokenRequest(){
            var req = new GetTokenRequest() {
                clientid = _agentId,
                clientref = AGENT_TYPE.DRD_TOOL,
                code = _options.AccessCode,
                granttype = TOKEN_GRANT_TYPE.DeviceCode,
            };

            // With credentials, the grant switches to user name and that value joins the user name
            // and access code with a colon; for example, UserName ops and AccessCode 42 give
            // ops:42. Without credentials, the access code alone is sent as a device code.
            if (_options.Credentials != null) {
                req.granttype = TOKEN_GRANT_TYPE.UserNameCode;
                req.username = $"{_options.Credentials.UserName}:{_options.AccessCode}";
                req.password = _options.Credentials.Password;
            }

            return req;
        }

    }
}
