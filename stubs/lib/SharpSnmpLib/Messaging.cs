// Stand-in for Lextm.SharpSnmpLib (not served): SNMP v1/v2c/v3 messages (BER) sent and received over UDP, for the members the device controller calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    public class TimeoutException : Exception
    {
        public TimeoutException(string message) : base(message) { }
    }

    [Flags]
    public enum Levels
    {
        None = 0,
        Authentication = 1,
        Privacy = 2,
        Reportable = 4
    }

    public interface ISnmpPdu
    {
        SnmpType TypeCode { get; }
        Integer32 RequestId { get; }
        Integer32 ErrorStatus { get; }
        Integer32 ErrorIndex { get; }
        IList<Variable> Variables { get; }
        Sequence ToSequence();
    }

    public class SnmpPdu : ISnmpPdu
    {
        public SnmpPdu(SnmpType type, int requestId, int errorStatus, int errorIndex, IList<Variable> variables)
        {
            TypeCode = type;
            RequestId = new Integer32(requestId);
            ErrorStatus = new Integer32(errorStatus);
            ErrorIndex = new Integer32(errorIndex);
            Variables = variables ?? new List<Variable>();
        }

        public SnmpType TypeCode { get; private set; }
        public Integer32 RequestId { get; private set; }
        public Integer32 ErrorStatus { get; private set; }
        public Integer32 ErrorIndex { get; private set; }
        public IList<Variable> Variables { get; private set; }

        public Sequence ToSequence()
        {
            return new Sequence(TypeCode, new ISnmpData[] { RequestId, ErrorStatus, ErrorIndex, Variable.Transform(Variables) });
        }

        internal static ISnmpPdu Parse(Sequence pdu)
        {
            return new SnmpPdu(pdu.TypeCode,
                ((Integer32)pdu[0]).ToInt32(),
                ((Integer32)pdu[1]).ToInt32(),
                ((Integer32)pdu[2]).ToInt32(),
                Variable.Transform((Sequence)pdu[3]));
        }
    }

    public sealed class GetRequestPdu : SnmpPdu
    {
        public GetRequestPdu(int requestId, IList<Variable> variables)
            : base(SnmpType.GetRequestPdu, requestId, 0, 0, variables) { }
    }

    public sealed class GetNextRequestPdu : SnmpPdu
    {
        public GetNextRequestPdu(int requestId, IList<Variable> variables)
            : base(SnmpType.GetNextRequestPdu, requestId, 0, 0, variables) { }
    }

    public sealed class SetRequestPdu : SnmpPdu
    {
        public SetRequestPdu(int requestId, IList<Variable> variables)
            : base(SnmpType.SetRequestPdu, requestId, 0, 0, variables) { }
    }

    /// <summary>GetBulk carries non-repeaters and max-repetitions in the error status and index fields.</summary>
    public sealed class GetBulkRequestPdu : SnmpPdu
    {
        public GetBulkRequestPdu(int requestId, int nonRepeaters, int maxRepetitions, IList<Variable> variables)
            : base(SnmpType.GetBulkRequestPdu, requestId, nonRepeaters, maxRepetitions, variables) { }
    }

    public sealed class Header
    {
        public Header(Integer32 messageId, Integer32 maxMessageSize, Levels securityLevel)
        {
            MessageId = messageId.ToInt32();
            MaxSize = maxMessageSize.ToInt32();
            SecurityLevel = securityLevel;
        }

        public int MessageId { get; private set; }
        public int MaxSize { get; private set; }
        public Levels SecurityLevel { get; private set; }

        internal Sequence ToSequence()
        {
            return new Sequence(new ISnmpData[]
            {
                new Integer32(MessageId), new Integer32(MaxSize),
                new OctetString(new[] { (byte)SecurityLevel }), new Integer32(3)
            });
        }
    }

    public sealed class SecurityParameters
    {
        public SecurityParameters(OctetString engineId, Integer32 engineBoots, Integer32 engineTime, OctetString userName,
                                  OctetString authenticationParameters, OctetString privacyParameters)
        {
            EngineId = engineId;
            EngineBoots = engineBoots;
            EngineTime = engineTime;
            UserName = userName;
            AuthenticationParameters = authenticationParameters;
            PrivacyParameters = privacyParameters;
        }

        public OctetString EngineId { get; private set; }
        public Integer32 EngineBoots { get; private set; }
        public Integer32 EngineTime { get; private set; }
        public OctetString UserName { get; private set; }
        public OctetString AuthenticationParameters { get; set; }
        public OctetString PrivacyParameters { get; set; }

        internal Sequence ToSequence()
        {
            return new Sequence(new ISnmpData[] { EngineId, EngineBoots, EngineTime, UserName, AuthenticationParameters, PrivacyParameters });
        }
    }

    public sealed class Scope
    {
        public Scope(OctetString contextEngineId, OctetString contextName, ISnmpPdu pdu)
        {
            ContextEngineId = contextEngineId;
            ContextName = contextName;
            Pdu = pdu;
        }

        public OctetString ContextEngineId { get; private set; }
        public OctetString ContextName { get; private set; }
        public ISnmpPdu Pdu { get; private set; }

        internal Sequence ToSequence()
        {
            return new Sequence(new ISnmpData[] { ContextEngineId, ContextName, Pdu.ToSequence() });
        }
    }

    public interface ISnmpMessage
    {
        VersionCode Version { get; }
        Header Header { get; }
        SecurityParameters Parameters { get; }
        Scope Scope { get; }
        IPrivacyProvider Privacy { get; }
        OctetString Community { get; }
        byte[] ToBytes();
    }

    /// <summary>
    /// One SNMP message: a community and a PDU for v1/v2c, or header, USM parameters and scope for v3.
    /// </summary>
    public class SnmpMessage : ISnmpMessage
    {
        private static readonly byte[] AuthPlaceholder = new byte[12];

        protected SnmpMessage(VersionCode version, OctetString community, ISnmpPdu pdu)
        {
            Version = version;
            Community = community;
            Scope = new Scope(OctetString.Empty, OctetString.Empty, pdu);
            Header = new Header(new Integer32(pdu.RequestId.ToInt32()), new Integer32(Messenger.MaxMessageSize), Levels.None);
            Privacy = DefaultPrivacyProvider.DefaultPair;
        }

        protected SnmpMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy)
        {
            Version = version;
            Header = header;
            Parameters = parameters;
            Scope = scope;
            Privacy = privacy ?? DefaultPrivacyProvider.DefaultPair;
            Community = OctetString.Empty;
        }

        /// <summary>Builds a v3 request from the engine details that a discovery Report carried.</summary>
        protected SnmpMessage(VersionCode version, int messageId, OctetString userName, ISnmpPdu pdu, IPrivacyProvider privacy,
                              int maxMessageSize, ISnmpMessage report)
        {
            if (version != VersionCode.V3)
            {
                throw new ArgumentException("Only SNMP v3 is built from a report.", "version");
            }

            Version = version;
            Privacy = privacy ?? DefaultPrivacyProvider.DefaultPair;
            Community = OctetString.Empty;

            var levels = Levels.Reportable;
            if (!(Privacy.AuthenticationProvider is DefaultAuthenticationProvider))
            {
                levels |= Levels.Authentication;
                if (!(Privacy is DefaultPrivacyProvider))
                {
                    levels |= Levels.Privacy;
                }
            }

            Header = new Header(new Integer32(messageId), new Integer32(maxMessageSize), levels);
            var source = report != null ? report.Parameters : null;
            Parameters = new SecurityParameters(
                source != null ? source.EngineId : OctetString.Empty,
                source != null ? source.EngineBoots : Integer32.Zero,
                source != null ? source.EngineTime : Integer32.Zero,
                userName,
                (levels & Levels.Authentication) != 0 ? new OctetString(AuthPlaceholder) : OctetString.Empty,
                OctetString.Empty);
            var contextEngineId = report != null && report.Scope != null && report.Scope.ContextEngineId.GetRaw().Length > 0
                ? report.Scope.ContextEngineId
                : Parameters.EngineId;
            Scope = new Scope(contextEngineId, OctetString.Empty, pdu);
        }

        public VersionCode Version { get; private set; }
        public Header Header { get; private set; }
        public SecurityParameters Parameters { get; private set; }
        public Scope Scope { get; private set; }
        public IPrivacyProvider Privacy { get; private set; }
        public OctetString Community { get; private set; }

        public byte[] ToBytes()
        {
            if (Version != VersionCode.V3)
            {
                return Ber.ToBytes(new Sequence(new ISnmpData[] { new Integer32((int)Version), Community, Scope.Pdu.ToSequence() }));
            }

            bool auth = (Header.SecurityLevel & Levels.Authentication) != 0;
            bool priv = (Header.SecurityLevel & Levels.Privacy) != 0;

            ISnmpData scope = Scope.ToSequence();
            if (priv)
            {
                scope = Privacy.Encrypt(scope, Parameters);
            }

            if (auth)
            {
                Parameters.AuthenticationParameters = new OctetString(AuthPlaceholder);
            }

            byte[] securityBytes = Ber.ToBytes(Parameters.ToSequence());
            byte[] message = Ber.ToBytes(new Sequence(new ISnmpData[]
            {
                new Integer32(3), Header.ToSequence(), new OctetString(securityBytes), scope
            }));

            if (auth)
            {
                var digest = Privacy.AuthenticationProvider.ComputeHash(message, Parameters.EngineId).GetRaw();
                int securityStart = IndexOf(message, securityBytes);
                int authStart = IndexOf(securityBytes, Ber.ToBytes(new OctetString(AuthPlaceholder)), LengthBeforeAuth());
                int offset = securityStart + authStart + 2;
                Array.Copy(digest, 0, message, offset, 12);
                Parameters.AuthenticationParameters = new OctetString(digest);
            }

            return message;
        }

        private int LengthBeforeAuth()
        {
            return Ber.ToBytes(Parameters.EngineId).Length + Ber.ToBytes(Parameters.EngineBoots).Length +
                   Ber.ToBytes(Parameters.EngineTime).Length + Ber.ToBytes(Parameters.UserName).Length;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from = 0)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            throw new SnmpException("Pattern not found in message");
        }

        internal static SnmpMessage Create(VersionCode version, OctetString community, Header header, SecurityParameters parameters,
                                           Scope scope, IPrivacyProvider privacy)
        {
            switch (scope.Pdu.TypeCode)
            {
                case SnmpType.ReportPdu:
                    return new ReportMessage(version, header, parameters, scope, privacy);
                case SnmpType.ResponsePdu:
                    return version == VersionCode.V3
                        ? new ResponseMessage(version, header, parameters, scope, privacy)
                        : new ResponseMessage(version, community, scope.Pdu);
                default:
                    return version == VersionCode.V3
                        ? new SnmpMessage(version, header, parameters, scope, privacy)
                        : new SnmpMessage(version, community, scope.Pdu);
            }
        }
    }

    public sealed class GetRequestMessage : SnmpMessage
    {
        public GetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
            : base(version, community, new GetRequestPdu(requestId, variables)) { }

        public GetRequestMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope,
                                 IPrivacyProvider privacy, byte[] length)
            : base(version, header, parameters, scope, privacy) { }

        public GetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, IList<Variable> variables,
                                 IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
            : base(version, messageId, userName, new GetRequestPdu(requestId, variables), privacy, maxMessageSize, report) { }
    }

    public sealed class GetNextRequestMessage : SnmpMessage
    {
        public GetNextRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
            : base(version, community, new GetNextRequestPdu(requestId, variables)) { }

        public GetNextRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, IList<Variable> variables,
                                     IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
            : base(version, messageId, userName, new GetNextRequestPdu(requestId, variables), privacy, maxMessageSize, report) { }
    }

    public sealed class SetRequestMessage : SnmpMessage
    {
        public SetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
            : base(version, community, new SetRequestPdu(requestId, variables)) { }

        public SetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, IList<Variable> variables,
                                 IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
            : base(version, messageId, userName, new SetRequestPdu(requestId, variables), privacy, maxMessageSize, report) { }
    }

    public sealed class GetBulkRequestMessage : SnmpMessage
    {
        public GetBulkRequestMessage(int requestId, VersionCode version, OctetString community, int nonRepeaters, int maxRepetitions,
                                     IList<Variable> variables)
            : base(version, community, new GetBulkRequestPdu(requestId, nonRepeaters, maxRepetitions, variables))
        {
            if (version == VersionCode.V1)
            {
                throw new ArgumentException("GetBulk is not available in SNMP v1.", "version");
            }
        }
    }

    public sealed class ResponseMessage : SnmpMessage
    {
        internal ResponseMessage(VersionCode version, OctetString community, ISnmpPdu pdu) : base(version, community, pdu) { }

        internal ResponseMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy)
            : base(version, header, parameters, scope, privacy) { }
    }

    public sealed class ReportMessage : SnmpMessage
    {
        internal ReportMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy)
            : base(version, header, parameters, scope, privacy) { }
    }

    public static class Messenger
    {
        private static int _requestId = new Random().Next(1, 100000);
        private static int _messageId = new Random().Next(1, 100000);

        public const int MaxMessageSize = 0xFFE3;

        public static int NextRequestId
        {
            get { return Interlocked.Increment(ref _requestId) & 0x7FFFFFFF; }
        }

        public static int NextMessageId
        {
            get { return Interlocked.Increment(ref _messageId) & 0x7FFFFFFF; }
        }
    }

    public static class MessageFactory
    {
        public static IList<ISnmpMessage> ParseMessages(byte[] buffer, UserRegistry registry)
        {
            return ParseMessages(buffer, 0, buffer.Length, registry);
        }

        public static IList<ISnmpMessage> ParseMessages(byte[] buffer, int index, int length, UserRegistry registry)
        {
            var result = new List<ISnmpMessage>();
            using (var stream = new MemoryStream(buffer, index, length))
            {
                while (stream.Position < stream.Length)
                {
                    result.Add(ParseMessage((Sequence)DataFactory.CreateSnmpData(stream), registry));
                }
            }
            return result;
        }

        private static ISnmpMessage ParseMessage(Sequence message, UserRegistry registry)
        {
            var version = (VersionCode)((Integer32)message[0]).ToInt32();
            if (version != VersionCode.V3)
            {
                var community = (OctetString)message[1];
                var pdu = SnmpPdu.Parse((Sequence)message[2]);
                return SnmpMessage.Create(version, community, null, null, new Scope(OctetString.Empty, OctetString.Empty, pdu), null);
            }

            var headerData = (Sequence)message[1];
            var flags = ((OctetString)headerData[2]).GetRaw();
            var header = new Header((Integer32)headerData[0], (Integer32)headerData[1], (Levels)(flags.Length > 0 ? flags[0] : 0));
            var security = (Sequence)DataFactory.CreateSnmpData(((OctetString)message[2]).GetRaw());
            var parameters = new SecurityParameters((OctetString)security[0], (Integer32)security[1], (Integer32)security[2],
                                                    (OctetString)security[3], (OctetString)security[4], (OctetString)security[5]);

            IPrivacyProvider privacy = (registry ?? new UserRegistry()).Find(parameters.UserName) ?? DefaultPrivacyProvider.DefaultPair;
            ISnmpData scopeData = message[3];
            if (scopeData.TypeCode == SnmpType.OctetString)
            {
                scopeData = privacy.Decrypt(scopeData, parameters);
            }

            var scopeSequence = (Sequence)scopeData;
            var scope = new Scope((OctetString)scopeSequence[0], (OctetString)scopeSequence[1], SnmpPdu.Parse((Sequence)scopeSequence[2]));
            return SnmpMessage.Create(version, OctetString.Empty, header, parameters, scope, privacy);
        }
    }

    public static class SnmpMessageExtension
    {
        public static ISnmpPdu Pdu(this ISnmpMessage message)
        {
            return message.Scope.Pdu;
        }

        public static SnmpType TypeCode(this ISnmpMessage message)
        {
            return message.Pdu().TypeCode;
        }

        public static int RequestId(this ISnmpMessage message)
        {
            return message.Pdu().RequestId.ToInt32();
        }

        /// <summary>The v3 header message id; v1 and v2c messages have none, so their request id stands in.</summary>
        public static int MessageId(this ISnmpMessage message)
        {
            return message.Version == VersionCode.V3 ? message.Header.MessageId : message.RequestId();
        }

        public static ISnmpMessage GetResponse(this ISnmpMessage request, int timeout, IPEndPoint receiver)
        {
            using (var cts = new CancellationTokenSource(timeout))
            {
                try
                {
                    return request.GetResponseAsync(receiver, cts).GetAwaiter().GetResult();
                }
                catch (OperationCanceledException)
                {
                    throw new TimeoutException(string.Format("Request timed out after {0} ms from {1}.", timeout, receiver));
                }
            }
        }

        /// <summary>Sends the request from its own socket and waits for the reply that carries the same id.</summary>
        public static async Task<ISnmpMessage> GetResponseAsync(this ISnmpMessage request, IPEndPoint receiver, CancellationTokenSource cts)
        {
            var registry = new UserRegistry();
            if (request.Version == VersionCode.V3 && request.Parameters != null)
            {
                registry.Add(request.Parameters.UserName, request.Privacy);
            }

            byte[] bytes = request.ToBytes();
            int id = request.MessageId();
            using (var client = new UdpClient(receiver.AddressFamily))
            using (cts.Token.Register(() => client.Dispose()))
            {
                await client.SendAsync(bytes, bytes.Length, receiver).ConfigureAwait(false);
                while (true)
                {
                    UdpReceiveResult result;
                    try
                    {
                        result = await client.ReceiveAsync().ConfigureAwait(false);
                    }
                    catch (Exception) when (cts.IsCancellationRequested)
                    {
                        throw new OperationCanceledException(cts.Token);
                    }

                    foreach (var response in MessageFactory.ParseMessages(result.Buffer, registry))
                    {
                        if (response.MessageId() == id)
                        {
                            return response;
                        }
                    }
                }
            }
        }
    }
}
