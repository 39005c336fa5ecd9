// Stand-in for the remote maintenance server: the outside server that commands the devices and that
// devices (their register_to_maintenance_manager operation, played by stubs/DeviceHost), the registration
// worker (HttpRemoteServerClient) and the gateway registration worker (DORDALIXClient) register
// agents and devices with. A plain program on 127.0.0.1; it is not the real server. It answers, in XML
// under a "response" root, from maintenance-state.json and from what is posted, kept in memory:
//   - POST api/auth/token: a token for a known access code ("code", grant by code), a known user (user name,
//     with ":code" appended when a code goes with it, and password) or a refresh token it knows ("refresh-token");
//     others are refused with 401 and an error code;
//   - the other routes need a token it gave, in the Authorization or X-Authorization header
//     (TmmsAuth access-token="...", client-id="..."), or answer 401;
//   - POST api/agents[?mode=], POST api/devices[?mode=]: each posted agent/device element is kept by its
//     agent_id/device_id, merged into the one kept (the mode is kept with it); an update mode ("update",
//     "update-only") changes only the ones kept and answers NOT_FOUND for the others; GET api/agents/{id},
//     GET api/devices/{id} answer the kept one or 404, GET api/devices lists them;
//   - POST api/devices/{id}/alerts|consumable|counters: kept under the device (404 for an unknown device).
// Usage: MaintenanceServer [--address 127.0.0.1] [--port 9610] [--state maintenance-state.json]
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace MaintenanceServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1", statePath = Path.Combine(AppContext.BaseDirectory, "maintenance-state.json");
            int port = 9610;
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

            var server = new Server(JsonNode.Parse(File.ReadAllText(statePath)).AsObject());
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://{address}:{port}/");
            listener.Start();
            Console.WriteLine($"MaintenanceServer: http://{address}:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => server.Handle(context));
            }
        }
    }

    public sealed class Server
    {
        private readonly JsonObject _state;
        private readonly object _lock = new object();
        private readonly HashSet<string> _accessTokens = new HashSet<string>();
        private readonly HashSet<string> _refreshTokens;
        private readonly Dictionary<string, XElement> _agents = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> _devices = new Dictionary<string, XElement>();

        public Server(JsonObject state)
        {
            _state = state;
            _refreshTokens = new HashSet<string>(Strings("refreshTokens"));
        }

        public void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath.Trim('/');
                var body = request.HasEntityBody ? new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd() : null;
                var mode = request.QueryString["mode"];
                Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery}");
                lock (_lock)
                {
                    if (request.HttpMethod == "POST" && path == "api/auth/token")
                        Token(response, XElement.Parse(body));
                    else if (!_accessTokens.Contains(AccessToken(request)))
                        Error(response, 401, "invalid-token");
                    else
                        Route(request.HttpMethod, response, path.Split('/'), body, mode);
                }
            }
            catch (Exception ex)
            {
                Error(response, 500, ex.Message);
            }
            finally
            {
                response.Close();
            }
        }

        private void Route(string method, HttpListenerResponse response, string[] parts, string body, string mode)
        {
            if (parts.Length < 2 || parts[0] != "api" || (parts[1] != "agents" && parts[1] != "devices"))
            {
                Error(response, 404, "no-route");
                return;
            }

            var agents = parts[1] == "agents";
            var kept = agents ? _agents : _devices;
            var name = agents ? "agent" : "device";
            if (method == "POST" && parts.Length == 2)
            {
                var results = new List<XElement>();
                foreach (var posted in XElement.Parse(body).Elements().Where(e => e.Name.LocalName == name))
                {
                    var id = (string)posted.Elements().FirstOrDefault(e => e.Name.LocalName == name + "_id");
                    var entry = Plain(posted);
                    var known = kept.TryGetValue(id ?? "", out var old);
                    if (known)
                        Merge(old, entry);
                    else if (mode?.StartsWith("update") != true)
                        kept[id ?? ""] = old = entry;
                    old?.SetAttributeValue("mode", mode);
                    results.Add(new XElement(name + "_res", new XElement(name + "_id", id), new XElement("result", old == null ? "NOT_FOUND" : "OK")));
                }
                Xml(response, new XElement("response", results));
            }
            else if (method == "GET" && parts.Length == 2)
            {
                Xml(response, new XElement("response", kept.Values.Select(Answer)));
            }
            else if (method == "GET" && parts.Length == 3 && kept.TryGetValue(Uri.UnescapeDataString(parts[2]), out var entry))
            {
                Xml(response, new XElement("response", Answer(entry)));
            }
            else if (method == "POST" && parts.Length == 4 && !agents && kept.TryGetValue(Uri.UnescapeDataString(parts[2]), out var device)
                && (parts[3] == "alerts" || parts[3] == "consumable" || parts[3] == "counters"))
            {
                device.Element(parts[3])?.Remove();
                device.Add(new XElement(parts[3], Plain(XElement.Parse(body)).Elements()));
                Xml(response, new XElement("response"));
            }
            else
            {
                Error(response, 404, "not-found");
            }
        }

        /// <summary>A token for a known access code, user or refresh token; the grant type says which the client means.</summary>
        private void Token(HttpListenerResponse response, XElement request)
        {
            string Field(string local) => (string)request.Elements().FirstOrDefault(e => e.Name.LocalName == local);
            var code = Field("code");
            var user = Field("username") ?? "";
            var refresh = Field("refresh-token");
            var userName = user.Contains(':') ? user.Substring(0, user.IndexOf(':')) : user;
            var userCode = user.Contains(':') ? user.Substring(user.IndexOf(':') + 1) : null;

            var granted = !string.IsNullOrEmpty(refresh) ? _refreshTokens.Contains(refresh)
                : !string.IsNullOrEmpty(user) ? _state["users"]?.AsArray().Any(u => (string)u["username"] == userName && (string)u["password"] == Field("password")) == true
                    && (userCode == null || Strings("accessCodes").Contains(userCode))
                : Strings("accessCodes").Contains(code ?? "");
            if (!granted)
            {
                Error(response, 401, "invalid-grant");
                return;
            }

            var access = Guid.NewGuid().ToString("N");
            var next = Guid.NewGuid().ToString("N");
            _accessTokens.Add(access);
            _refreshTokens.Add(next);
            Xml(response, new XElement("response",
                new XElement("access-token", access), new XElement("access-token-expiry", 3600), new XElement("refresh-token", next)));
        }

        private static string AccessToken(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? request.Headers["X-Authorization"] ?? "";
            var match = Regex.Match(header, "access-token=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : "";
        }

        private static XElement Answer(XElement kept) => new XElement(kept.Name, kept.Elements());

        /// <summary>The element with its namespaces dropped, as it is kept and answered.</summary>
        private static XElement Plain(XElement e) =>
            new XElement(e.Name.LocalName, e.HasElements ? (object)e.Elements().Select(Plain) : e.Value);

        /// <summary>Writes the given element's leaves over the kept one; elements not given stay.</summary>
        private static void Merge(XElement kept, XElement given)
        {
            foreach (var child in given.Elements())
            {
                var old = kept.Element(child.Name);
                if (old == null || !child.HasElements) { old?.Remove(); kept.Add(child); } else Merge(old, child);
            }
        }

        private IEnumerable<string> Strings(string key) => _state[key]?.AsArray().Select(n => (string)n) ?? Enumerable.Empty<string>();

        private static void Error(HttpListenerResponse response, int status, string code) =>
            Xml(response, new XElement("response", new XElement("code", code)), status);

        private static void Xml(HttpListenerResponse response, XElement root, int status = 200)
        {
            var bytes = Encoding.UTF8.GetBytes(root.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
