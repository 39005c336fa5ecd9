// Stand-in for a printer/MFP: a plain program that plays one network device on 127.0.0.1 so the
// device access layer (OBROVIK.AccessDevice) can run its jobs against this machine. It is not the device
// firmware and not a library: it answers
//   - SNMP v1/v2c get, getnext, getbulk and set over UDP (own small BER encoder/decoder), from the
//     variables listed in device-state.xml; sysUpTime counts from the (re)start, and a set of
//     prtGeneralReset (1.3.6.1.2.1.43.5.1.1.3.1) to 4 or 5 restarts it; the security lock object unlocks ("F")
//     when set to the SNMP log-in message (login and password, each after its length) of the device's account;
//   - the SOAP 1.2 operations the SOAP proxies post to http://<address>:<port>/ws/km-wsdl/...:
//     login_system/logout_system, restart_device/restart_network, the user_list operations
//     (add/update/delete, search, enumeration, list, count), the document box operations (add_box and the
//     box enumeration: create, get_box_information, destroy), and for any other "get_X"/"set_X" pair the
//     section X kept per service namespace (a set_X merges the given elements, get_X returns them);
//     the installed extension applications are listed (count and enumeration) from the service's
//     "applications" section; the message board's notes (digital notes: add, update, delete, move one place
//     up or down the list, enumeration) are the service's "digital_notes" section, in display order;
//   - the maintenance service: get_service_information answers the registration status; register_to_maintenance_manager
//     registers the device with the remote maintenance server at the given URL as a device does (a token for the
//     given access code or user, then the device posted under its serial number, see stubs/MaintenanceServer),
//     answering HTTP_COMMUNICATION_ERROR when the server cannot be reached and HTTP_AUTHENTICATION_ERROR when it
//     refuses the credential; the URL of a registration is kept (and answered over SNMP as kmRemoteMaintenanceUrl) until
//     unregister_from_maintenance_manager ends the registration;
//     start_firmware_update fetches the firmware from the HTTP server the request names (the master file, then the
//     image of each part it lists) and get_download_status reports it stored, after which the device restarts
//     with the master file's system version (VER_CTRL) as its firmware version;
//   - the same SOAP operations over HTTPS on the secure port (TLS with a self-signed certificate made at
//     start, each connection handed on to the plain listener), as the code that forces SSL calls them.
// State lives in memory, starting from device-state.xml; nothing is written back to the file.
//   With --broadcast (e.g. 127.255.255.255) it also takes SNMP requests sent to that broadcast address
//   and answers them from its own address, as a device on a subnet answers a discovery sweep.
//   With --lda-port (e.g. 9000) it also plays a computer at --lda-address (127.0.0.2 unless given) whose local device
//   agent reports one USB printer (LocalDeviceAgent.cs, the "lda" section of device-state.xml); discovery takes the
//   first engine that finds a device at an address, so the computer has an address of its own.
// Usage: DeviceHost [--address 127.0.0.1] [--broadcast addr] [--snmp-port 161] [--soap-port 9090] [--soap-tls-port 9091] [--state file]
//                   [--lda-port 9000] [--lda-address 127.0.0.2]
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace DeviceHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1", broadcast = null, statePath = Path.Combine(AppContext.BaseDirectory, "device-state.xml");
            int snmpPort = 161, soapPort = 9090, soapTlsPort = 9091;
            string ldaAddress = "127.0.0.2", ldaPort = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--broadcast": broadcast = args[i + 1]; break;
                    case "--snmp-port": snmpPort = int.Parse(args[i + 1]); break;
                    case "--soap-port": soapPort = int.Parse(args[i + 1]); break;
                    case "--soap-tls-port": soapTlsPort = int.Parse(args[i + 1]); break;
                    case "--state": statePath = args[i + 1]; break;
                    case "--lda-port": ldaPort = args[i + 1]; break;
                    case "--lda-address": ldaAddress = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            XElement state = XDocument.Load(statePath).Root;
            var device = new Device(state);
            var snmp = new SnmpAgent(device, new IPEndPoint(IPAddress.Parse(address), snmpPort), broadcast == null ? null : IPAddress.Parse(broadcast));
            var soap = new SoapHost(device, address, soapPort);
            var soapTls = new TlsFront(address, soapTlsPort, soapPort);
            // All bind before their first await, so the banner says that the listeners are up.
            Task snmpRun = snmp.RunAsync(), soapRun = soap.RunAsync(), soapTlsRun = soapTls.RunAsync();
            Task ldaRun = ldaPort == null ? Task.CompletedTask : new LocalDeviceAgent(state.Element("lda"), device.Lock, ldaAddress, int.Parse(ldaPort)).RunAsync();
            Task ldaSweepRun = ldaPort == null || broadcast == null ? Task.CompletedTask : LocalDeviceAgent.AnswerSweepAsync(IPAddress.Parse(broadcast), ldaAddress);
            Console.WriteLine($"DeviceHost '{device.ModelName}': SNMP udp {address}:{snmpPort}, SOAP http://{address}:{soapPort}/ and https://{address}:{soapTlsPort}/"
                + (ldaPort == null ? "" : $", local device agent http://{ldaAddress}:{ldaPort}/Jalrovik/LDA/"));
            Task.WaitAll(snmpRun, soapRun, soapTlsRun, ldaRun, ldaSweepRun);
            return 0;
        }
    }

    /// <summary>The device's state: SNMP variables, SOAP sections, users and the boot time.</summary>
    public sealed class Device
    {
        public readonly object Lock = new object();
        public readonly SortedDictionary<Oid, SnmpVar> Vars = new SortedDictionary<Oid, SnmpVar>();
        public readonly string Community;
        public readonly XElement Soap;
        public DateTime BootTime = DateTime.UtcNow;
        public int RestartCount;

        public Device(XElement root)
        {
            XElement snmp = root.Element("snmp");
            Community = (string)snmp.Attribute("community") ?? "public";
            foreach (XElement v in snmp.Elements("var"))
            {
                var oid = Oid.Parse((string)v.Attribute("oid"));
                Vars[oid] = new SnmpVar((string)v.Attribute("type"), (string)v.Attribute("value") ?? "", (string)v.Attribute("access") == "rw");
            }
            Soap = root.Element("soap") ?? new XElement("soap");
            // Section contents are kept in their service's namespace, as the operations send them.
            foreach (XElement service in Soap.Elements("service"))
            {
                XNamespace ns = (string)service.Attribute("ns");
                foreach (XElement section in service.Elements("section"))
                    section.ReplaceNodes(section.Elements().Select(e => SoapHost.Requalify(e, ns)).ToList());
            }
        }

        public string ModelName => Vars.TryGetValue(Oid.Parse("1.3.6.1.2.1.25.3.2.1.3.1"), out var v) ? v.Value : "?";

        /// <summary>Hundredths of a second since the last (re)start.</summary>
        public long UpTimeTicks => (long)((DateTime.UtcNow - BootTime).TotalMilliseconds / 10);

        public void Restart()
        {
            BootTime = DateTime.UtcNow;
            RestartCount++;
            Console.WriteLine($"restart #{RestartCount}");
        }
    }

    public sealed class SnmpVar
    {
        public string Type; // s, i, c (Counter32), g (Gauge32), t (TimeTicks), o (OID), a (IpAddress), x (hex octets), uptime
        public string Value;
        public bool Writable;
        public SnmpVar(string type, string value, bool writable) { Type = type; Value = value; Writable = writable; }
    }

    /// <summary>An object identifier, ordered the SNMP way (arc by arc, shorter prefix first).</summary>
    public sealed class Oid : IComparable<Oid>, IEquatable<Oid>
    {
        public readonly uint[] Arcs;
        public Oid(uint[] arcs) { Arcs = arcs; }
        public static Oid Parse(string s) => new Oid(s.Trim().TrimStart('.').Split('.').Select(uint.Parse).ToArray());
        public int CompareTo(Oid other)
        {
            for (int i = 0; i < Math.Min(Arcs.Length, other.Arcs.Length); i++)
                if (Arcs[i] != other.Arcs[i]) return Arcs[i].CompareTo(other.Arcs[i]);
            return Arcs.Length.CompareTo(other.Arcs.Length);
        }
        public bool Equals(Oid other) => other != null && CompareTo(other) == 0;
        public override bool Equals(object obj) => Equals(obj as Oid);
        public override int GetHashCode() => Arcs.Aggregate(17, (h, a) => h * 31 + (int)a);
        public override string ToString() => string.Join(".", Arcs);
    }

    /// <summary>Minimal BER: tag-length-value reading and writing for the SNMP types used here.</summary>
    public static class Ber
    {
        public const byte Integer = 0x02, OctetString = 0x04, Null = 0x05, ObjectId = 0x06, Sequence = 0x30,
            IpAddress = 0x40, Counter32 = 0x41, Gauge32 = 0x42, TimeTicks = 0x43,
            NoSuchObject = 0x80, NoSuchInstance = 0x81, EndOfMibView = 0x82;

        public sealed class Tlv
        {
            public byte Tag;
            public byte[] Data;
            public List<Tlv> Children() { var list = new List<Tlv>(); int p = 0; while (p < Data.Length) list.Add(Read(Data, ref p)); return list; }
            public long Int() { long v = (Data.Length > 0 && (Data[0] & 0x80) != 0) ? -1 : 0; foreach (byte b in Data) v = (v << 8) | b; return v; }
            public Oid Oid()
            {
                var arcs = new List<uint>();
                if (Data.Length == 0) return new Oid(arcs.ToArray());
                arcs.Add((uint)Math.Min(Data[0] / 40, 2)); arcs.Add((uint)(Data[0] - arcs[0] * 40));
                uint cur = 0;
                for (int i = 1; i < Data.Length; i++) { cur = (cur << 7) | (uint)(Data[i] & 0x7F); if ((Data[i] & 0x80) == 0) { arcs.Add(cur); cur = 0; } }
                return new Oid(arcs.ToArray());
            }
        }

        public static Tlv Read(byte[] buf, ref int pos)
        {
            byte tag = buf[pos++];
            int len = buf[pos++];
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7F; len = 0;
                for (int i = 0; i < n; i++) len = (len << 8) | buf[pos++];
            }
            var data = new byte[len];
            Array.Copy(buf, pos, data, 0, len);
            pos += len;
            return new Tlv { Tag = tag, Data = data };
        }

        public static byte[] Encode(byte tag, byte[] content)
        {
            var ms = new MemoryStream();
            ms.WriteByte(tag);
            if (content.Length < 0x80) ms.WriteByte((byte)content.Length);
            else
            {
                var len = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                ms.WriteByte((byte)(0x80 | len.Length)); ms.Write(len);
            }
            ms.Write(content);
            return ms.ToArray();
        }

        public static byte[] Seq(byte tag, params byte[][] parts) => Encode(tag, parts.SelectMany(p => p).ToArray());

        public static byte[] Int(long v)
        {
            var bytes = new List<byte>();
            do { bytes.Insert(0, (byte)(v & 0xFF)); v >>= 8; }
            while (!((v == 0 && (bytes[0] & 0x80) == 0) || (v == -1 && (bytes[0] & 0x80) != 0)));
            return Encode(Integer, bytes.ToArray());
        }

        public static byte[] Unsigned(byte tag, ulong v)
        {
            var bytes = new List<byte>();
            do { bytes.Insert(0, (byte)(v & 0xFF)); v >>= 8; } while (v != 0);
            if ((bytes[0] & 0x80) != 0) bytes.Insert(0, 0);
            return Encode(tag, bytes.ToArray());
        }

        public static byte[] OidValue(Oid oid)
        {
            var ms = new MemoryStream();
            uint[] a = oid.Arcs;
            ms.WriteByte((byte)(a[0] * 40 + (a.Length > 1 ? a[1] : 0)));
            for (int i = 2; i < a.Length; i++)
            {
                var groups = new List<byte>();
                uint v = a[i];
                do { groups.Insert(0, (byte)(v & 0x7F)); v >>= 7; } while (v != 0);
                for (int j = 0; j < groups.Count - 1; j++) groups[j] |= 0x80;
                ms.Write(groups.ToArray());
            }
            return Encode(ObjectId, ms.ToArray());
        }
    }

    /// <summary>SNMP v1/v2c agent over UDP.</summary>
    public sealed class SnmpAgent
    {
        private const byte GetRequest = 0xA0, GetNextRequest = 0xA1, Response = 0xA2, SetRequest = 0xA3, GetBulkRequest = 0xA5;
        private const int NoSuchName = 2, BadValue = 3, GenErr = 5, NotWritable = 17;
        private static readonly Oid PrtGeneralReset = Oid.Parse("1.3.6.1.2.1.43.5.1.1.3.1");
        private static readonly Oid SecurityLock = Oid.Parse("1.3.6.1.4.1.1347.42.1.2.1.1.1.2.1");
        private readonly Device _device;
        private readonly IPEndPoint _endPoint;
        private readonly IPAddress _broadcast;

        public SnmpAgent(Device device, IPEndPoint endPoint, IPAddress broadcast) { _device = device; _endPoint = endPoint; _broadcast = broadcast; }

        public async Task RunAsync()
        {
            using var udp = new UdpClient(_endPoint);
            using var sweep = _broadcast == null ? null : new UdpClient(new IPEndPoint(_broadcast, _endPoint.Port));
            await Task.WhenAll(Serve(udp, udp), sweep == null ? Task.CompletedTask : Serve(sweep, udp));
        }

        private async Task Serve(UdpClient udp, UdpClient replyFrom)
        {
            while (true)
            {
                UdpReceiveResult r = await udp.ReceiveAsync();
                byte[] answer;
                try { answer = Handle(r.Buffer); }
                catch (Exception ex) { Console.Error.WriteLine("snmp: bad request: " + ex.Message); continue; }
                if (answer != null) await replyFrom.SendAsync(answer, answer.Length, r.RemoteEndPoint);
            }
        }

        public byte[] Handle(byte[] packet)
        {
            int pos = 0;
            List<Ber.Tlv> msg = Ber.Read(packet, ref pos).Children();
            long version = msg[0].Int();          // 0 = v1, 1 = v2c; v3 is not answered
            if (version > 1) return null;
            string community = Encoding.ASCII.GetString(msg[1].Data);
            Ber.Tlv pdu = msg[2];
            List<Ber.Tlv> f = pdu.Children();
            long requestId = f[0].Int(), p1 = f[1].Int(), p2 = f[2].Int();
            List<Ber.Tlv> binds = f[3].Children();
            var oids = binds.Select(b => b.Children()[0].Oid()).ToList();
            var values = binds.Select(b => b.Children()[1]).ToList();
            if (community != _device.Community) return null; // a wrong community gets no answer, as on a real agent

            var result = new List<(Oid, byte[])>();
            int errorStatus = 0, errorIndex = 0;
            lock (_device.Lock)
            {
                switch (pdu.Tag)
                {
                    case GetRequest:
                        for (int i = 0; i < oids.Count && errorStatus == 0; i++)
                        {
                            // For v2c, every name the agent does not hold answers noSuchObject
                            // here; an RFC 3416 agent answers noSuchInstance instead when the
                            // object exists but that instance does not.
                            if (_device.Vars.TryGetValue(oids[i], out SnmpVar v)) result.Add((oids[i], Encode(v)));
                            else if (version == 0) { errorStatus = NoSuchName; errorIndex = i + 1; }
                            else result.Add((oids[i], Ber.Encode(Ber.NoSuchObject, Array.Empty<byte>())));
                        }
                        break;
                    case GetNextRequest:
                        for (int i = 0; i < oids.Count && errorStatus == 0; i++)
                        {
                            var next = Next(oids[i]);
                            if (next != null) result.Add((next, Encode(_device.Vars[next])));
                            else if (version == 0) { errorStatus = NoSuchName; errorIndex = i + 1; }
                            else result.Add((oids[i], Ber.Encode(Ber.EndOfMibView, Array.Empty<byte>())));
                        }
                        break;
                    case GetBulkRequest:
                        if (version == 0) return null;
                        int nonRepeaters = (int)Math.Max(0, p1), maxRepetitions = (int)Math.Max(0, p2);
                        for (int i = 0; i < Math.Min(nonRepeaters, oids.Count); i++)
                        {
                            var next = Next(oids[i]);
                            result.Add(next != null ? (next, Encode(_device.Vars[next])) : (oids[i], Ber.Encode(Ber.EndOfMibView, Array.Empty<byte>())));
                        }
                        var cursors = oids.Skip(nonRepeaters).ToList();
                        // Repetitions stop at max-repetitions, when no cursor moves on, or once
                        // 1000 bindings are gathered. The answer is not cut to a maximum message
                        // size as RFC 3416 has an agent cut it, and this agent never answers
                        // tooBig.
                        for (int rep = 0; rep < maxRepetitions && cursors.Count > 0 && result.Count < 1000; rep++)
                        {
                            bool any = false;
                            for (int i = 0; i < cursors.Count; i++)
                            {
                                var next = cursors[i] == null ? null : Next(cursors[i]);
                                if (next != null) { result.Add((next, Encode(_device.Vars[next]))); any = true; }
                                else result.Add((cursors[i] ?? oids[nonRepeaters + i], Ber.Encode(Ber.EndOfMibView, Array.Empty<byte>())));
                                cursors[i] = next;
                            }
                            if (!any) break;
                        }
                        break;
                    case SetRequest:
                        for (int i = 0; i < oids.Count && errorStatus == 0; i++)
                        {
                            // For v2c, a name that is not held answers notWritable(17) here, as a
                            // read-only one does; RFC 3416 gives noCreation(11) for a variable
                            // that does not exist and cannot be created. A value whose type the
                            // variable does not take answers badValue(3) in both versions here,
                            // where a v2c agent answers wrongType(7).
                            if (!_device.Vars.TryGetValue(oids[i], out SnmpVar v)) { errorStatus = version == 0 ? NoSuchName : NotWritable; errorIndex = i + 1; }
                            else if (!v.Writable) { errorStatus = version == 0 ? NoSuchName : NotWritable; errorIndex = i + 1; }
                            else if (!TryDecode(v.Type, values[i], out string newValue)) { errorStatus = BadValue; errorIndex = i + 1; }
                            else result.Add((oids[i], null));
                        }
                        if (errorStatus == 0)
                        {
                            for (int i = 0; i < oids.Count; i++)
                            {
                                SnmpVar v = _device.Vars[oids[i]];
                                TryDecode(v.Type, values[i], out string newValue);
                                // prtGeneralReset: powerCycleReset(4) and resetToNVRAM(5) restart the
                                // device; the object itself always reads back notResetting(3).
                                if (oids[i].Equals(PrtGeneralReset))
                                {
                                    if (newValue == "4" || newValue == "5") _device.Restart();
                                }
                                else if (oids[i].Equals(SecurityLock))
                                    v.Value = IsLogin(values[i].Data) ? "F" : newValue.Trim('F').Length == 0 ? newValue : v.Value;
                                else v.Value = newValue;
                                result[i] = (oids[i], Encode(v));
                            }
                        }
                        break;
                    default:
                        errorStatus = GenErr;
                        break;
                }
            }
            if (errorStatus != 0)
            {
                // The error answer echoes the request's variable bindings.
                result = oids.Select((o, i) => (o, Ber.Encode(values[i].Tag, values[i].Data))).ToList();
            }
            var bindList = result.Select(r => Ber.Seq(Ber.Sequence, Ber.OidValue(r.Item1), r.Item2)).ToArray();
            byte[] responsePdu = Ber.Seq(Response, Ber.Int(requestId), Ber.Int(errorStatus), Ber.Int(errorIndex), Ber.Seq(Ber.Sequence, bindList));
            return Ber.Seq(Ber.Sequence, Ber.Int(version), Ber.Encode(Ber.OctetString, Encoding.ASCII.GetBytes(community)), responsePdu);
        }

        /// <summary>The SNMP log-in message: login length, login, password length, password (and a local flag).</summary>
        private bool IsLogin(byte[] m)
        {
            if (m.Length < 2 || 2 + m[0] > m.Length || 2 + m[0] + m[1 + m[0]] > m.Length) return false;
            string user = Encoding.UTF8.GetString(m, 1, m[0]), password = Encoding.UTF8.GetString(m, 2 + m[0], m[1 + m[0]]);
            return _device.Soap.Elements("account").Any(a => (string)a.Attribute("user") == user && (string)a.Attribute("password") == password);
        }

        private Oid Next(Oid oid)
        {
            foreach (Oid key in _device.Vars.Keys) if (key.CompareTo(oid) > 0) return key;
            return null;
        }

        private byte[] Encode(SnmpVar v)
        {
            switch (v.Type)
            {
                case "i": return Ber.Int(long.Parse(v.Value));
                case "c": return Ber.Unsigned(Ber.Counter32, ulong.Parse(v.Value));
                case "g": return Ber.Unsigned(Ber.Gauge32, ulong.Parse(v.Value));
                case "t": return Ber.Unsigned(Ber.TimeTicks, ulong.Parse(v.Value));
                case "uptime": return Ber.Unsigned(Ber.TimeTicks, (ulong)_device.UpTimeTicks);
                case "o": return Ber.OidValue(Oid.Parse(v.Value));
                case "a": return Ber.Encode(Ber.IpAddress, IPAddress.Parse(v.Value).GetAddressBytes());
                case "x": return Ber.Encode(Ber.OctetString, Convert.FromHexString(v.Value.Replace(":", "").Replace(" ", "")));
                default: return Ber.Encode(Ber.OctetString, Encoding.UTF8.GetBytes(v.Value));
            }
        }

        private static bool TryDecode(string type, Ber.Tlv value, out string text)
        {
            text = null;
            switch (type)
            {
                case "i": if (value.Tag != Ber.Integer) return false; text = value.Int().ToString(); return true;
                case "c": case "g": case "t":
                    // A Counter32, Gauge32 or TimeTicks variable also takes an INTEGER value here,
                    // its bytes read as unsigned; under RFC 3416 a value of another type than the
                    // variable's answers wrongType.
                    if (value.Tag != Ber.Counter32 && value.Tag != Ber.Gauge32 && value.Tag != Ber.TimeTicks && value.Tag != Ber.Integer) return false;
                    ulong u = 0; foreach (byte b in value.Data) u = (u << 8) | b; text = u.ToString(); return true;
                case "o": if (value.Tag != Ber.ObjectId) return false; text = value.Oid().ToString(); return true;
                case "a": if (value.Tag != Ber.IpAddress || value.Data.Length != 4) return false; text = new IPAddress(value.Data).ToString(); return true;
                case "x": if (value.Tag != Ber.OctetString) return false; text = Convert.ToHexString(value.Data); return true;
                case "s": if (value.Tag != Ber.OctetString) return false; text = Encoding.UTF8.GetString(value.Data); return true;
                default: return false;
            }
        }
    }

    /// <summary>The secure port: TLS with a self-signed certificate, each connection passed on to the plain SOAP listener.</summary>
    public sealed class TlsFront
    {
        private readonly TcpListener _listener;
        private readonly IPEndPoint _plain;
        private readonly X509Certificate2 _certificate;

        public TlsFront(string address, int port, int plainPort)
        {
            _listener = new TcpListener(IPAddress.Parse(address), port);
            _plain = new IPEndPoint(IPAddress.Parse(address), plainPort);
            var request = new CertificateRequest($"CN={address}", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            _certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        }

        public async Task RunAsync()
        {
            _listener.Start();
            while (true)
            {
                TcpClient client = await _listener.AcceptTcpClientAsync();
                _ = Task.Run(() => ServeAsync(client));
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            using (var tls = new SslStream(client.GetStream()))
            using (var plain = new TcpClient())
            {
                try
                {
                    await tls.AuthenticateAsServerAsync(_certificate);
                    await plain.ConnectAsync(_plain);
                    NetworkStream inner = plain.GetStream();
                    // Either side closing ends the connection.
                    await Task.WhenAny(tls.CopyToAsync(inner), inner.CopyToAsync(tls));
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is AuthenticationException)
                {
                    Console.Error.WriteLine("tls: " + ex.Message);
                }
            }
        }
    }

    /// <summary>The device's SOAP 1.2 web services over plain HTTP.</summary>
    public sealed class SoapHost
    {
        private static readonly XNamespace Env = "http://www.w3.org/2003/05/soap-envelope";
        private readonly Device _device;
        private readonly HttpListener _listener = new HttpListener();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly Dictionary<string, Queue<XElement>> _enumerations = new Dictionary<string, Queue<XElement>>();
        private readonly Dictionary<string, string> _downloads = new Dictionary<string, string>(); // id -> system version, null when not stored
        private static readonly Oid FirmwareVersion = Oid.Parse("1.3.6.1.4.1.65535.1.1.1.1.1"); // kcprtFirmwareVersion.1.1
        private static readonly Oid RegistrationUrl = Oid.Parse("1.3.6.1.4.1.65535.1.4.9.0"); // kmRemoteMaintenanceUrl
        private int _lastEnumeration;

        public SoapHost(Device device, string address, int port)
        {
            _device = device;
            _listener.Prefixes.Add($"http://{address}:{port}/");
        }

        public Task RunAsync() => Listen(_listener, Serve);

        /// <summary>Serves each request that comes to the listener on a task of its own.</summary>
        public static async Task Listen(HttpListener listener, Action<HttpListenerContext> serve)
        {
            listener.Start();
            while (true)
            {
                HttpListenerContext ctx = await listener.GetContextAsync();
                _ = Task.Run(() => serve(ctx));
            }
        }

        public static void Reply(HttpListenerContext ctx, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes);
            ctx.Response.Close();
        }

        private void Serve(HttpListenerContext ctx)
        {
            string body;
            int status = 200;
            try
            {
                string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                XElement op = XDocument.Parse(text).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                XElement answer;
                lock (_device.Lock) answer = Handle(op);
                body = Envelope(answer).ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                // Every failure here, a request that does not parse included, answers env:Receiver
                // with HTTP 500; SOAP 1.2 classes faults caused by the message itself as
                // env:Sender, which its HTTP binding sends with status 400.
                status = 500;
                body = Envelope(new XElement(Env + "Fault",
                    new XElement(Env + "Code", new XElement(Env + "Value", "env:Receiver")),
                    new XElement(Env + "Reason", new XElement(Env + "Text", ex.Message)))).ToString(SaveOptions.DisableFormatting);
            }
            Reply(ctx, status, "application/soap+xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + body);
        }

        private static XElement Envelope(XElement content) =>
            new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "env", Env.NamespaceName), new XElement(Env + "Body", content));

        /// <summary>The state element of one service (by XML namespace), created on first use.</summary>
        private XElement Service(XNamespace ns)
        {
            XElement service = _device.Soap.Elements("service").FirstOrDefault(s => (string)s.Attribute("ns") == ns.NamespaceName);
            if (service == null) { service = new XElement("service", new XAttribute("ns", ns.NamespaceName)); _device.Soap.Add(service); }
            return service;
        }

        private XElement Handle(XElement op)
        {
            XNamespace ns = op.Name.Namespace;
            string name = op.Name.LocalName;
            XElement service = Service(ns);
            string success = (string)service.Attribute("success") ?? "SUCCESS";
            string notFound = (string)service.Attribute("not-found") ?? "INVALID_VALUE_ERROR";
            XElement Answer(string result, params object[] content) =>
                new XElement(ns + (name + "Response"), new XAttribute(XNamespace.Xmlns + "ns1", ns.NamespaceName), new XElement(ns + "result", result), content);
            XElement Param(string local) => op.Elements().FirstOrDefault(e => e.Name.LocalName == local);

            switch (name)
            {
                case "login_system":
                {
                    // The client sends the password in its wire form (see WirePassword); the kept one is put in that form to compare.
                    XElement account = _device.Soap.Elements("account").FirstOrDefault(a =>
                        (string)a.Attribute("user") == (string)Param("userid") && WirePassword((string)a.Attribute("user"), (string)a.Attribute("password")) == ((string)Param("password") ?? ""));
                    if (account == null) return Answer((string)service.Attribute("failure") ?? "INVALID_PASSWORD_OR_USERID_ERROR");
                    string token = Guid.NewGuid().ToString("N");
                    _tokens.Add(token);
                    return Answer(success, new XElement(ns + "usertoken", new XElement(ns + "token", token)));
                }
                case "logout_system":
                    _tokens.Remove((string)Param("usertoken")?.Elements().FirstOrDefault() ?? (string)Param("usertoken") ?? "");
                    return Answer(success);
                case "restart_device":
                    _device.Restart();
                    return Answer(success);
                case "restart_network":
                    return Answer(success);
                case "get_service_information":
                    return Answer(success, new XElement(ns + "device_registration_status", (string)service.Attribute("registration") ?? "NON_REGISTRATION"));
                case "register_to_maintenance_manager":
                {
                    if ((string)service.Attribute("registration") == "REGISTRATION_COMPLETED") return Answer("OVERLAPPED_REGISTRATION_ERROR");
                    string result = RegisterWithServer((string)Param("url"), Param("remote_maintenance_credential"));
                    if (result == success) service.SetAttributeValue("registration", "REGISTRATION_COMPLETED");
                    if (result == success) _device.Vars[RegistrationUrl].Value = (string)Param("url");
                    return Answer(result);
                }
                case "unregister_from_maintenance_manager":
                    if ((string)service.Attribute("registration") != "REGISTRATION_COMPLETED") return Answer("NON_REGISTRATION_ERROR");
                    service.SetAttributeValue("registration", "NON_REGISTRATION");
                    _device.Vars[RegistrationUrl].Value = "";
                    return Answer(success);
                case "add_user_information":
                {
                    XElement users = Section(service, "users");
                    int nextId = users.Elements().Select(u => (int?)u.Elements().FirstOrDefault(e => e.Name.LocalName == "id") ?? 0).DefaultIfEmpty(0).Max() + 1;
                    foreach (XElement user in op.Elements().Where(e => e.Name.LocalName == "user_information"))
                    {
                        var copy = Requalify(user, ns);
                        if (copy.Element(ns + "id") == null) copy.AddFirst(new XElement(ns + "id", nextId++));
                        users.Add(copy);
                    }
                    return Answer(success);
                }
                case "update_user_information":
                {
                    XElement users = Section(service, "users");
                    foreach (XElement user in op.Elements().Where(e => e.Name.LocalName == "user_information"))
                    {
                        var copy = Requalify(user, ns);
                        XElement old = users.Elements().FirstOrDefault(u => (string)u.Element(ns + "id") == (string)copy.Element(ns + "id"));
                        if (old == null) return Answer(notFound);
                        Merge(old, copy);
                    }
                    return Answer(success);
                }
                case "delete_user_information":
                {
                    XElement users = Section(service, "users");
                    foreach (string id in op.Elements().Where(e => e.Name.LocalName == "id").Select(e => e.Value))
                    {
                        if (!users.Elements().Any(u => (string)u.Element(ns + "id") == id)) return Answer(notFound);
                        users.Elements().Where(u => (string)u.Element(ns + "id") == id).Remove();
                    }
                    return Answer(success);
                }
                case "search_user_information_by_login_user_name":
                case "search_user_information_by_user_name":
                {
                    string field = name.Substring("search_user_information_by_".Length);
                    XElement found = Section(service, "users").Elements().FirstOrDefault(u => (string)u.Element(ns + field) == (string)Param(field));
                    return found == null ? Answer(notFound) : Answer(success, new XElement(ns + "user_information", found.Elements()));
                }
                case "add_digital_note":
                {
                    // A new note gets the next free id and goes to the end of the board.
                    XElement notes = Section(service, "digital_notes");
                    int nextId = notes.Elements().Select(n => (int?)n.Element(ns + "id") ?? 0).DefaultIfEmpty(0).Max() + 1;
                    foreach (XElement note in op.Elements().Where(e => e.Name.LocalName == "information"))
                    {
                        var copy = Requalify(note, ns);
                        copy.Elements(ns + "id").Remove();
                        copy.AddFirst(new XElement(ns + "id", nextId++));
                        notes.Add(copy);
                    }
                    Renumber(notes, ns);
                    return Answer(success);
                }
                case "update_digital_note":
                {
                    XElement notes = Section(service, "digital_notes");
                    foreach (XElement note in op.Elements().Where(e => e.Name.LocalName == "information"))
                    {
                        var copy = Requalify(note, ns);
                        XElement old = notes.Elements().FirstOrDefault(n => (string)n.Element(ns + "id") == (string)copy.Element(ns + "id"));
                        if (old == null) return Answer(notFound);
                        Merge(old, copy);
                    }
                    return Answer(success);
                }
                case "delete_digital_note":
                {
                    XElement notes = Section(service, "digital_notes");
                    foreach (string id in op.Elements().Where(e => e.Name.LocalName == "id").Select(e => e.Value))
                        notes.Elements().Where(n => (string)n.Element(ns + "id") == id).Remove();
                    Renumber(notes, ns);
                    return Answer(success);
                }
                case "change_priority_digital_note":
                {
                    // DOWN moves the note one place toward the top of the board, UP one place toward its end.
                    var notes = Section(service, "digital_notes");
                    var list = notes.Elements().ToList();
                    int index = list.FindIndex(n => (string)n.Element(ns + "id") == (string)Param("id"));
                    if (index < 0) return Answer(notFound);
                    int to = (string)Param("mode") == "DOWN" ? index - 1 : index + 1;
                    if (to < 0 || to >= list.Count) return Answer(notFound);
                    (list[index], list[to]) = (list[to], list[index]);
                    notes.RemoveNodes();
                    notes.Add(list);
                    Renumber(notes, ns);
                    return Answer(success);
                }
                case "get_user_information_count":
                case "get_hypas_application_count":
                    return Answer(success, new XElement(ns + "count", Section(service, ListOf(name)).Elements().Count()));
                case "create_user_information_enumeration":
                case "create_hypas_application_enumeration":
                case "create_digital_note_enumeration":
                {
                    string id = (++_lastEnumeration).ToString();
                    _enumerations[id] = new Queue<XElement>(Section(service, ListOf(name)).Elements().Select(u => new XElement(u)));
                    int number = (int?)Param("number") ?? 0;
                    _enumerations[id + ":n"] = new Queue<XElement>(new[] { new XElement("n", number) });
                    return Answer(success, new XElement(ns + "enumeration", id));
                }
                case "get_user_information_list":
                case "get_hypas_application_list":
                case "get_digital_note_list":
                {
                    string id = (string)Param("enumeration");
                    if (id == null || !_enumerations.TryGetValue(id, out Queue<XElement> queue)) return Answer(notFound);
                    int number = (int)_enumerations[id + ":n"].Peek();
                    var page = new List<XElement>();
                    while (queue.Count > 0 && (number <= 0 || page.Count < number)) page.Add(queue.Dequeue());
                    // The page that empties the enumeration (or an empty one) says so; the client reads until then.
                    return Answer(queue.Count == 0 ? (string)service.Attribute("end-of-list") ?? success : success,
                        page.Select(u => new XElement(ns + u.Name.LocalName, u.Elements())));
                }
                case "destroy_user_information_enumeration":
                case "destroy_hypas_application_enumeration":
                case "destroy_digital_note_enumeration":
                {
                    string id = (string)Param("enumeration") ?? "";
                    _enumerations.Remove(id); _enumerations.Remove(id + ":n");
                    return Answer(success);
                }
                case "add_box":
                {
                    // A box is kept as the information entry sent; one without a number gets the next free one of its type.
                    XElement boxes = Section(service, "boxes");
                    XElement box = Requalify(Param("information"), ns);
                    XElement common = box.Element(ns + "common") ?? new XElement(ns + "common");
                    if (common.Parent == null) box.AddFirst(common);
                    string type = (string)common.Element(ns + "type") ?? (string)Param("type");
                    common.SetElementValue(ns + "type", type);
                    var sameType = boxes.Elements().Where(b => (string)b.Element(ns + "common").Element(ns + "type") == type).ToList();
                    int? number = (int?)common.Element(ns + "number");
                    if (number != null && sameType.Any(b => (int?)b.Element(ns + "common").Element(ns + "number") == number))
                        return Answer((string)service.Attribute("exists") ?? "ERROR_EXIST_SAME_BOX");
                    if (number == null)
                        common.SetElementValue(ns + "number", sameType.Select(b => (int?)b.Element(ns + "common").Element(ns + "number") ?? 0).DefaultIfEmpty(0).Max() + 1);
                    if (box.Element(ns + "used_size") == null) box.Add(new XElement(ns + "used_size", 0));
                    boxes.Add(box);
                    return Answer(success);
                }
                case "create_box_enumeration":
                {
                    string type = (string)Param("type");
                    string id = (++_lastEnumeration).ToString();
                    _enumerations[id] = new Queue<XElement>(Section(service, "boxes").Elements()
                        .Where(b => (string)b.Element(ns + "common").Element(ns + "type") == type)
                        .OrderBy(b => (int?)b.Element(ns + "common").Element(ns + "number") ?? 0)
                        .Select(b => new XElement(b)));
                    return Answer(success, new XElement(ns + "enumeration", id));
                }
                case "get_box_information":
                {
                    string id = (string)Param("enumeration");
                    if (id == null || !_enumerations.TryGetValue(id, out Queue<XElement> queue)) return Answer(notFound);
                    var page = new List<XElement>();
                    while (queue.Count > 0) page.Add(queue.Dequeue());
                    return Answer(success, page);
                }
                case "destroy_box_enumeration":
                    _enumerations.Remove((string)Param("enumeration") ?? "");
                    return Answer(success);
                case "start_firmware_update":
                {
                    // The master file lists each part as "VER_<part> <version>"; the part's image is the file named
                    // like the master with _NWDL replaced by _<part>.
                    XElement host = Param("host_information");
                    string address = host?.Elements().Where(e => e.Name.LocalName == "ipv4_address" || e.Name.LocalName == "host_name")
                        .Select(e => e.Value).FirstOrDefault(v => v.Length > 0);
                    string folder = $"http://{address}:{(string)Param("port_number")}{(string)Param("path")}/", master = (string)Param("master_file_name");
                    string id = (++_lastEnumeration).ToString();
                    try
                    {
                        using var http = new HttpClient();
                        var parts = http.GetStringAsync(folder + master).Result.Split('\n').Select(l => l.Trim().Split(' ', 2))
                            .Where(f => f.Length == 2 && f[0].StartsWith("VER_")).ToDictionary(f => f[0].Substring(4), f => f[1].Trim());
                        foreach (string part in parts.Keys)
                            Console.WriteLine($"firmware {part}: {http.GetByteArrayAsync(folder + master.Replace("_NWDL", "_" + part)).Result.Length} bytes");
                        _downloads[id] = parts.GetValueOrDefault("CTRL");
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("firmware download failed: " + ex.Message);
                        _downloads[id] = null;
                    }
                    return Answer(success, new XElement(ns + "id", id));
                }
                case "get_download_status":
                {
                    if (!_downloads.TryGetValue((string)Param("id") ?? "", out string version)) return Answer(notFound);
                    if (version == null) return Answer("STORING_ERROR");
                    _downloads.Remove((string)Param("id"));
                    // The stored firmware is installed by a restart a moment after the status is read.
                    _ = Task.Delay(2000).ContinueWith(_ => { lock (_device.Lock) { _device.Vars[FirmwareVersion].Value = version; _device.Restart(); } });
                    return Answer(success, new XElement(ns + "status", "COMPLETE"));
                }
            }

            if (name.StartsWith("set_"))
            {
                XElement section = Section(service, name.Substring(4));
                foreach (XElement given in op.Elements().Where(e => e.Name.LocalName != "type"))
                {
                    var copy = Requalify(given, ns);
                    XElement old = section.Element(copy.Name);
                    if (old == null) section.Add(copy); else Merge(old, copy);
                }
                return Answer(success);
            }
            if (name.StartsWith("get_"))
            {
                XElement section = service.Elements("section").FirstOrDefault(s => (string)s.Attribute("name") == name.Substring(4));
                if (section == null) return Answer((string)service.Attribute("unsupported") ?? "NOT_SUPPORTED_ERROR");
                return Answer(success, section.Elements().Select(e => Requalify(e, ns)));
            }
            throw new InvalidOperationException($"operation {name} ({ns.NamespaceName}) is not offered by this device");
        }

        /// <summary>Gets a token from the maintenance server for the credential and posts this device to it; the
        /// result code of the maintenance service.</summary>
        private string RegisterWithServer(string url, XElement credential)
        {
            string Field(string local) => (string)credential?.Elements().FirstOrDefault(e => e.Name.LocalName == local);
            string serial = (string)_device.Soap.Descendants().FirstOrDefault(e => e.Name.LocalName == "serial_number") ?? "";
            try
            {
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                string Post(string route, XElement body, string token)
                {
                    var message = new HttpRequestMessage(HttpMethod.Post, url.TrimEnd('/') + "/" + route) { Content = new StringContent(body.ToString(), Encoding.UTF8, "text/xml") };
                    if (token != null) message.Headers.TryAddWithoutValidation("Authorization", $"TmmsAuth access-token=\"{token}\", client-id=\"{serial}\"");
                    using var response = http.Send(message);
                    if (response.StatusCode == HttpStatusCode.Unauthorized) throw new UnauthorizedAccessException();
                    response.EnsureSuccessStatusCode();
                    return new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                }
                var granted = XElement.Parse(Post("api/auth/token", new XElement("request", new XElement("client-id", serial), new XElement("client-ref", "DEVICE_AGENT"),
                    new XElement("grant-type", Field("user_name") == null ? "code" : "password"), new XElement("code", Field("access_code")),
                    new XElement("username", Field("user_name")), new XElement("password", Field("password"))), null));
                Post("api/devices", new XElement("request", new XElement("device", new XElement("device_id", serial),
                    new XElement("device_properties", new XElement("model_name", _device.ModelName), new XElement("serial_number", serial)))), (string)granted.Element("access-token"));
                return "SUCCESS";
            }
            catch (UnauthorizedAccessException) { return "HTTP_AUTHENTICATION_ERROR"; }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is UriFormatException || ex is InvalidOperationException) { return "HTTP_COMMUNICATION_ERROR"; }
        }

        /// <summary>The login password as the web services carry it: 3DES (ECB, PKCS7) under a key made of
        /// MD5(user + "km-wsdl") and the first 8 bytes of MD5("security" + user), in base64; empty stays empty.</summary>
        private static string WirePassword(string user, string password)
        {
            if (string.IsNullOrEmpty(password)) return "";
            using var md5 = System.Security.Cryptography.MD5.Create();
            byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(user + "km-wsdl")).Concat(md5.ComputeHash(Encoding.UTF8.GetBytes("security" + user)).Take(8)).ToArray();
            using var des = System.Security.Cryptography.TripleDES.Create();
            des.Key = key;
            return Convert.ToBase64String(des.EncryptEcb(Encoding.UTF8.GetBytes(password), System.Security.Cryptography.PaddingMode.PKCS7));
        }

        /// <summary>The section an enumerated list operation walks: the users, the installed applications or the notes.</summary>
        private static string ListOf(string operation) =>
            operation.Contains("hypas_application") ? "applications" : operation.Contains("digital_note") ? "digital_notes" : "users";

        /// <summary>Each note's priority is its place on the board, from 1.</summary>
        private static void Renumber(XElement notes, XNamespace ns)
        {
            int priority = 1;
            foreach (XElement note in notes.Elements()) note.SetElementValue(ns + "priority", priority++);
        }

        private static XElement Section(XElement service, string name)
        {
            XElement section = service.Elements("section").FirstOrDefault(s => (string)s.Attribute("name") == name);
            if (section == null) { section = new XElement("section", new XAttribute("name", name)); service.Add(section); }
            return section;
        }

        /// <summary>Copies an element with every element name put into the service namespace.</summary>
        internal static XElement Requalify(XElement e, XNamespace ns) =>
            new XElement(ns + e.Name.LocalName, e.Attributes().Where(a => !a.IsNamespaceDeclaration),
                e.HasElements ? (object)e.Elements().Select(c => Requalify(c, ns)) : e.Value);

        /// <summary>Writes the given element's leaves over the kept one; elements not given stay.</summary>
        private static void Merge(XElement kept, XElement given)
        {
            if (!given.HasElements) { kept.RemoveNodes(); kept.Value = given.Value; return; }
            foreach (XElement child in given.Elements())
            {
                XElement old = kept.Element(child.Name);
                if (old == null) kept.Add(new XElement(child)); else Merge(old, child);
            }
        }
    }
}
