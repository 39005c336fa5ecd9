// Stand-in for the Amazon DRS app, the outside replenishment server that the main service calls,
// and for the DORDALIX external integration API that it fronts. A plain program on 127.0.0.1 (the main
// service finds it through appSettings.amazonDrsAppUrl in conf/appsettings.json). It is not the real
// app: it answers the routes the main service sends (its AmazonDrsUrl), from drs-state.json and from
// what is posted to it, kept in memory:
//   - authentication/login: a user of the state's "users" list ({login, password}), or the tool's token
//     ({hash, signature}: the time signed with the tool's private key, checked with "toolPublicKey");
//     answers a login result and an access_token cookie that the other routes require; .../logout drops it;
//   - the system settings, the supported models and firmware, the firmware package link of a model and
//     the package itself (packages/, no cookie needed, as the download worker sends none);
//   - device-registration/status (state per serial number), update-status-registered-in-dordalix (a
//     device: its serial becomes Partial_RegisteredInDORDALIX and its id joins the DORDALIX Amazon group;
//     refused with the app's message when it is already Registered), update-status-registered-in-amazon
//     (Registered, with the device's DRS access token), device-service/devices/{serial}/drs-detail;
//   - dordalix-external-integration-api/isregistered (group membership of device ids) and
//     is-dordalix-available.
// Usage: DrsApp [--address 127.0.0.1] [--port 9600] [--state drs-state.json]
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace DrsApp
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1", statePath = Path.Combine(AppContext.BaseDirectory, "drs-state.json");
            int port = 9600;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--state": statePath = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }

            var app = new App(JsonNode.Parse(File.ReadAllText(statePath)).AsObject(),
                Path.Combine(Path.GetDirectoryName(Path.GetFullPath(statePath)), "packages"), $"http://{address}:{port}/");
            var listener = new HttpListener();
            listener.Prefixes.Add(app.BaseUrl);
            listener.Start();
            Console.WriteLine($"DrsApp: {app.BaseUrl}");
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => app.Handle(context));
            }
        }
    }

    public sealed class App
    {
        private const string CookieName = "access_token";
        private const string AlreadyRegisteredMessage = "Cannot update status to Partial_RegisteredInDORDALIX because the current status is Registered.";
        private const int New = 0, PartialRegisteredInDordalix = 1, Registered = 2;

        private readonly JsonObject _state;
        private readonly string _packages;
        private readonly object _lock = new object();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly Dictionary<string, int> _registrationStates = new Dictionary<string, int>();
        private readonly Dictionary<string, string> _drsAccessTokens = new Dictionary<string, string>();
        private readonly HashSet<string> _dordalixGroup = new HashSet<string>();

        public readonly string BaseUrl;

        public App(JsonObject state, string packages, string baseUrl)
        {
            _state = state;
            _packages = packages;
            BaseUrl = baseUrl;
        }

        public void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath.Trim('/');
                var body = request.HasEntityBody ? new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd() : null;
                Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery}");
                lock (_lock)
                {
                    if (path == "authentication/login")
                        Login(response, JsonNode.Parse(body ?? "{}").AsObject());
                    else if (path.StartsWith("packages/"))
                        Package(response, path.Substring("packages/".Length));
                    else if (!_tokens.Contains(request.Cookies[CookieName]?.Value ?? ""))
                        Text(response, 401, "Not logged in.");
                    else
                        Route(request, response, path, body);
                }
            }
            catch (Exception ex)
            {
                Text(response, 500, ex.Message);
            }
            finally
            {
                response.Close();
            }
        }

        private void Route(HttpListenerRequest request, HttpListenerResponse response, string path, string body)
        {
            switch (request.HttpMethod + " " + path)
            {
                case "POST authentication/logout":
                    _tokens.Remove(request.Cookies[CookieName].Value);
                    Text(response, 200, "");
                    break;
                case "GET system-configuration-service/system-settings":
                    Json(response, _state["systemSettings"]);
                    break;
                case "GET supported-models-service/supported-only":
                    Json(response, _state["supportedModels"]);
                    break;
                case "GET supported-models-service/firmwaresupported-only":
                    Json(response, _state["supportedFirmware"]);
                    break;
                case "GET dordalix-external-integration-api/is-dordalix-available":
                    Json(response, _state["dordalixAvailable"]);
                    break;
                case "GET firmware-upgrade/detail":
                    var model = request.QueryString["model"] ?? "";
                    var file = (string)_state["firmwarePackages"]?[model];
                    if (file == null)
                        Text(response, 404, $"No firmware package for {model}.");
                    else
                        Json(response, new JsonObject { ["model"] = model, ["link"] = BaseUrl + "packages/" + Uri.EscapeDataString(file) });
                    break;
                case "POST device-registration/status":
                    Json(response, new JsonArray(Strings(body).Select(serial => (JsonNode)new JsonObject
                    {
                        ["serialNumber"] = serial,
                        ["registrationState"] = _registrationStates.GetValueOrDefault(serial, New)
                    }).ToArray()));
                    break;
                case "POST dordalix-external-integration-api/isregistered":
                    Json(response, new JsonArray(Strings(body).Select(id => (JsonNode)new JsonObject
                    {
                        ["deviceId"] = id,
                        ["isRegistered"] = _dordalixGroup.Contains(id)
                    }).ToArray()));
                    break;
                case "POST device-registration/update-status-registered-in-dordalix":
                    RegisteredInDordalix(response, JsonNode.Parse(body).AsObject());
                    break;
                case "POST device-registration/update-status-registered-in-amazon":
                    RegisteredInAmazon(response, JsonNode.Parse(body).AsObject());
                    break;
                default:
                    var parts = path.Split('/');
                    if (request.HttpMethod == "GET" && parts.Length == 4 && parts[0] == "device-service" && parts[1] == "devices" && parts[3] == "drs-detail")
                    {
                        var serial = Uri.UnescapeDataString(parts[2]);
                        if (_drsAccessTokens.TryGetValue(serial, out var token))
                            Json(response, new JsonObject { ["serialNumber"] = serial, ["drsAccessToken"] = token });
                        else
                            Text(response, 404, $"No DRS details for {serial}.");
                    }
                    else
                    {
                        Text(response, 404, $"No route {request.HttpMethod} {path}.");
                    }
                    break;
            }
        }

        private void Login(HttpListenerResponse response, JsonObject login)
        {
            if (login["signature"] != null)
            {
                if (!IsToolTokenValid((string)login["hash"], (string)login["signature"]))
                {
                    Text(response, 401, "The tool token is refused.");
                    return;
                }

                GiveToken(response);
                Json(response, new JsonObject { ["login"] = "tool", ["result"] = 0 });
                return;
            }

            var name = (string)login["login"];
            var known = _state["users"]?.AsArray().Any(u => (string)u["login"] == name && (string)u["password"] == (string)login["password"]) == true;
            if (known)
            {
                GiveToken(response);
            }

            // UILoginResult: SUCCESS = 0, FAILED = 1.
            Json(response, new JsonObject { ["login"] = name, ["result"] = known ? 0 : 1 });
        }

        /// <summary>
        /// The hash is the Unix time (ASCII digits, zero-padded to 20 bytes) signed with the tool's private
        /// key (RSA, PKCS#1 v1.5, SHA-1); it must verify with the public key and be within five minutes.
        /// </summary>
        private bool IsToolTokenValid(string hash, string signature)
        {
            var publicKey = (string)_state["toolPublicKey"];
            if (string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(hash) || string.IsNullOrEmpty(signature))
                return false;

            var hashBytes = Convert.FromBase64String(hash);
            using var rsa = RSA.Create();
            rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
            if (!rsa.VerifyHash(hashBytes, Convert.FromBase64String(signature), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))
                return false;

            return long.TryParse(Encoding.ASCII.GetString(hashBytes).TrimEnd('\0'), out var seconds)
                && Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - seconds) <= 300;
        }

        private void GiveToken(HttpListenerResponse response)
        {
            var token = Guid.NewGuid().ToString("N");
            _tokens.Add(token);
            response.Headers.Add("Set-Cookie", $"{CookieName}={token}; path=/");
        }

        private void RegisteredInDordalix(HttpListenerResponse response, JsonObject device)
        {
            var serial = (string)device["serialNumber"];
            if (string.IsNullOrEmpty(serial))
            {
                Text(response, 400, "The serial number is missing.");
                return;
            }

            if (_registrationStates.GetValueOrDefault(serial, New) == Registered)
            {
                Text(response, 400, AlreadyRegisteredMessage);
                return;
            }

            _registrationStates[serial] = PartialRegisteredInDordalix;
            _dordalixGroup.Add((string)device["deviceId"]);
            Text(response, 200, "");
        }

        /// <summary>
        /// The request's deviceId is the printer's serial number; it must be registered in DORDALIX first.
        /// </summary>
        private void RegisteredInAmazon(HttpListenerResponse response, JsonObject request)
        {
            var serial = (string)request["deviceId"] ?? "";
            var state = _registrationStates.GetValueOrDefault(serial, New);
            if (state != PartialRegisteredInDordalix && state != Registered)
            {
                Text(response, 400, $"Device {serial} is not registered in DORDALIX.");
                return;
            }

            _registrationStates[serial] = Registered;
            _drsAccessTokens[serial] = (string)request["accessToken"];
            Text(response, 200, "");
        }

        private void Package(HttpListenerResponse response, string name)
        {
            var file = Path.Combine(_packages, Path.GetFileName(Uri.UnescapeDataString(name)));
            if (!File.Exists(file))
            {
                Text(response, 404, $"No package {name}.");
                return;
            }

            var bytes = File.ReadAllBytes(file);
            response.ContentType = "application/zip";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static IEnumerable<string> Strings(string body)
        {
            return JsonSerializer.Deserialize<List<string>>(body ?? "[]") ?? new List<string>();
        }

        private static void Json(HttpListenerResponse response, JsonNode node)
        {
            Write(response, 200, "application/json", node?.ToJsonString() ?? "null");
        }

        private static void Text(HttpListenerResponse response, int status, string text)
        {
            Write(response, status, "text/plain", text);
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
