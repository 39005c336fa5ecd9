// Stand-in for the local device agent of a computer (its own program on the user's computer): the SOAP 1.1
// service that the device controller's generated client (LocalDeviceAgent.LDAServiceClient, BasicHttpBinding)
// posts to http://<address>:<port>/Jalrovik/LDA/ for the printers attached to that computer by USB. It answers
// the five operations of that client with the wire names of its contract (SOAP action
// http://tempuri.org/ILDAService/<operation>, wrapper elements <operation> and <operation>Response and their
// members in http://tempuri.org/), from the "lda" section of device-state.xml (one printer per serial number,
// each property id with the text the agent answers for it):
//   EnumeratePrinters: the serial numbers; GetProperty/SetProperty: a printer's property (a set is kept in memory);
//   GetLastError: the code of the printer's last failed call, 0 when it had none; ClearCache: nothing to clear.
// An unknown printer or property answers "ERROR: ..." (what UsbDeviceController reads as a failure) and sets the
// last error: 1 for an unknown printer, 2 for a property the printer does not have (codes of our own).
// It also answers the agents' discovery sweep (a datagram to UDP 9072 of a broadcast address) from the computer's
// address, echoing the query, as the sweep takes any reply's sender for an agent.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace DeviceHost
{
    public sealed class LocalDeviceAgent
    {
        private static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tns = "http://tempuri.org/";
        private static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        private const int UnknownPrinter = 1, UnknownProperty = 2;
        private readonly XElement _state;
        private readonly object _lock;
        private readonly Dictionary<string, int> _lastErrors = new Dictionary<string, int>();
        private readonly HttpListener _listener = new HttpListener();

        public LocalDeviceAgent(XElement state, object stateLock, string address, int port)
        {
            _state = state ?? new XElement("lda");
            _lock = stateLock;
            _listener.Prefixes.Add($"http://{address}:{port}/Jalrovik/LDA/");
        }

        public Task RunAsync() => SoapHost.Listen(_listener, Serve);

        public static async Task AnswerSweepAsync(IPAddress broadcast, string address)
        {
            using var sweep = new UdpClient(new IPEndPoint(broadcast, 9072));
            using var reply = new UdpClient(new IPEndPoint(IPAddress.Parse(address), 0));
            while (true)
            {
                UdpReceiveResult query = await sweep.ReceiveAsync();
                await reply.SendAsync(query.Buffer, query.Buffer.Length, query.RemoteEndPoint);
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            string body;
            int status = 200;
            try
            {
                string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                XElement op = XDocument.Parse(text).Root.Element(Env + "Body").Elements().First();
                lock (_lock) body = Envelope(Handle(op));
            }
            catch (Exception ex)
            {
                status = 500;
                body = Envelope(new XElement(Env + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", ex.Message)));
            }
            SoapHost.Reply(ctx, status, "text/xml; charset=utf-8", body);
        }

        private static string Envelope(XElement content) =>
            new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Env.NamespaceName), new XElement(Env + "Body", content))
                .ToString(SaveOptions.DisableFormatting);

        private XElement Handle(XElement op)
        {
            string name = op.Name.LocalName;
            string Param(string local) => (string)op.Element(Tns + local);
            XElement Answer(object result) => new XElement(Tns + (name + "Response"),
                result == null ? null : new XElement(Tns + (name + "Result"), result));
            string printerId = Param("printerID");
            XElement printer = _state.Elements("printer").FirstOrDefault(p => (string)p.Attribute("id") == printerId);
            string Fail(int code, string message)
            {
                _lastErrors[printerId ?? ""] = code;
                return "ERROR: " + message;
            }

            switch (name)
            {
                case "EnumeratePrinters":
                    return Answer(new object[] { new XAttribute(XNamespace.Xmlns + "a", Arrays.NamespaceName),
                        _state.Elements("printer").Select(p => new XElement(Arrays + "string", (string)p.Attribute("id"))) });
                case "GetProperty":
                case "SetProperty":
                {
                    if (printer == null) return Answer(Fail(UnknownPrinter, "unknown printer " + printerId));
                    string id = Param("propertyID");
                    XElement property = printer.Elements("property").FirstOrDefault(p => (string)p.Attribute("id") == id);
                    if (property == null) return Answer(Fail(UnknownProperty, "property " + id + " is not supported"));
                    if (name == "SetProperty") property.Value = Param("value") ?? "";
                    _lastErrors[printerId] = 0;
                    return Answer(property.Value);
                }
                case "GetLastError":
                    return Answer(_lastErrors.TryGetValue(printerId ?? "", out int code) ? code : 0);
                case "ClearCache":
                    return Answer(null);
                default:
                    throw new InvalidOperationException("unknown operation " + name);
            }
        }
    }
}
