/*
 * Turns OID lists and values into SNMP request messages, sends them to the target's endpoint and
 * converts each reply into SnmpData. Every public call ends in Send, which picks v2c community
 * messages or v3 user messages by the target's Protocol. Send retries only on timeouts and maps
 * every other outcome of the exchange to an OperationStatus rather than throwing. For v3, each
 * attempt first runs a discovery exchange so the request can carry the agent's engine values.
 * CreatePrivacy then picks the authentication and privacy providers from the target's security
 * level and algorithms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// Sends SNMP Get, GetNext and Set requests to the target (v2c with the read or write
    /// community, or v3 with the target's user) and waits up to Timeout for each of Retry + 1
    /// attempts.
    /// </summary>
    public class SnmpAdaptor : Adaptor, ISnmpAdaptor
    {
        private static readonly ILogger<SnmpAdaptor> logger = Logger.Create<SnmpAdaptor>();

        public SnmpAdaptor()
        {
            AdaptorName = "Snmp";
        }

        public SnmpData SendGet(SnmpTarget target, string oid)
        {
            return SendGet(target, new[] { oid });
        }

        /// <summary>
        /// Each OID string becomes a variable with no value, as Get requests need. An OID that does
        /// not parse throws here, before Send's error handling applies.
        /// </summary>
        public SnmpData SendGet(SnmpTarget target, string[] oidlist)
        {
            return Send(target, Command.GET, oidlist.Select(oid => new Variable(new ObjectIdentifier(oid))).ToList());
        }

        public SnmpData SendGetNext(SnmpTarget target, string oid)
        {
            // Takes one OID only. The agent answers with the next OID after it in its tree, which
            // lets a caller walk a table step by step.
            return Send(target, Command.GETNEXT, new List<Variable> { new Variable(new ObjectIdentifier(oid)) });
        }

        public SnmpData SendSet(SnmpTarget target, string oid, SnmpValue value)
        {
            var data = Send(target, Command.SET, new List<Variable> { new Variable(new ObjectIdentifier(oid), ToSnmpData(value)) });
            // An agent error on a Set is relabelled SnmpSetFailure so it can be told apart from a
            // Get error. Timeouts and other exchange failures keep their own status.
            if (data.OpStatus == OperationStatus.Error)
            {
                data.OpStatus = OperationStatus.SnmpSetFailure;
            }
            return data;
        }

        private SnmpData Send(SnmpTarget target, Command command, IList<Variable> variables)
        {
            // This same endpoint is used both for v3 discovery and for the request itself.
            var endPoint = new IPEndPoint(target.InetAddress, target.Port);
            // Retry counts extra attempts, and negative values are clamped to zero. For example,
            // Retry 2 gives 3 attempts. For v2c the worst case waits about three times Timeout;
            // for v3 each attempt can wait twice, once for discovery and once for the request.
            int attempts = Math.Max(target.Retry, 0) + 1;

            for (int attempt = 0; attempt < attempts; attempt++)
            {
                try
                {
                    // The message is rebuilt on every attempt, so each try gets fresh message and
                    // request ids and, for v3, a fresh discovery.
                    ISnmpMessage request = target.Protocol == ProtocolVersion.V3
                        ? CreateV3Request(target, command, variables, endPoint)
                        : CreateRequest(target, command, variables);
                    // Blocks for up to Timeout milliseconds and throws the library's
                    // TimeoutException when nothing arrives.
                    ISnmpMessage response = request.GetResponse(target.Timeout, endPoint);

                    // A v3 agent answers a message it cannot authenticate or decrypt with a Report
                    // PDU instead of a Response. This is returned at once and not retried, because
                    // a retry would repeat the same credentials.
                    if (response.TypeCode() == SnmpType.ReportPdu)
                    {
                        logger.LogError($"SNMP {command} to {endPoint}: the agent refused the v3 credentials.");
                        return new SnmpData(OperationStatus.AuthenticationFailed) { ErrorStatus = -1 };
                    }

                    return SnmpData.Create(response);
                }
                catch (Lextm.SharpSnmpLib.Messaging.TimeoutException)
                {
                    // Logged only at debug level because a later attempt may still succeed; the
                    // loop then moves on to the next attempt.
                    logger.LogDebug($"SNMP {command} to {endPoint}: timeout after {target.Timeout} ms (attempt {attempt + 1}/{attempts}).");
                }
                catch (Exception ex)
                {
                    // Any other exception, such as a malformed reply or an error building the v3
                    // message, stops the retries at once and is reported as BadProtocol.
                    logger.LogError($"SNMP {command} to {endPoint}: {ex.Message}");
                    return new SnmpData(OperationStatus.BadProtocol) { ErrorStatus = -1 };
                }
            }

            // Reached only when every attempt timed out. ErrorStatus -1 marks that no PDU was
            // received.
            return new SnmpData(OperationStatus.ConnectionProblem) { ErrorStatus = -1 };
        }

        /// <summary>
        /// For v2c, Get and GetNext carry the read community and Set carries the write community.
        /// Any other command value is sent as a Get.
        /// </summary>
        private static ISnmpMessage CreateRequest(SnmpTarget target, Command command, IList<Variable> variables)
        {
            int requestId = Messenger.NextRequestId;
            switch (command)
            {
                case Command.GETNEXT:
                    return new GetNextRequestMessage(requestId, VersionCode.V2, new OctetString(target.ReadCommunity), variables);
                case Command.SET:
                    return new SetRequestMessage(requestId, VersionCode.V2, new OctetString(target.WriteCommunity), variables);
                default:
                    return new GetRequestMessage(requestId, VersionCode.V2, new OctetString(target.ReadCommunity), variables);
            }
        }

        /// <summary>
        /// Asks the agent for its engine id, boots and time (an empty reportable Get answered by a
        /// Report), then builds the request for the target's user.
        /// </summary>
        private static ISnmpMessage CreateV3Request(SnmpTarget target, Command command, IList<Variable> variables, IPEndPoint endPoint)
        {
            var discovery = new GetRequestMessage(VersionCode.V3,
                new Header(new Integer32(Messenger.NextMessageId), new Integer32(Messenger.MaxMessageSize), Levels.Reportable),
                new SecurityParameters(OctetString.Empty, Integer32.Zero, Integer32.Zero, OctetString.Empty, OctetString.Empty, OctetString.Empty),
                new Scope(OctetString.Empty, OctetString.Empty, new GetRequestPdu(Messenger.NextRequestId, new List<Variable>())),
                DefaultPrivacyProvider.DefaultPair, null);
            // A discovery timeout throws the same TimeoutException as a normal request, so Send
            // counts it as one failed attempt and tries again. The Report that comes back is
            // passed to the request constructors so they can fill in the v3 security parameters.
            ISnmpMessage report = discovery.GetResponse(target.Timeout, endPoint);

            IPrivacyProvider privacy = CreatePrivacy(target);
            // A null user name becomes an empty name rather than an error.
            var user = new OctetString(target.User ?? string.Empty);
            int messageId = Messenger.NextMessageId;
            int requestId = Messenger.NextRequestId;
            switch (command)
            {
                case Command.GETNEXT:
                    return new GetNextRequestMessage(VersionCode.V3, messageId, requestId, user, variables, privacy, Messenger.MaxMessageSize, report);
                case Command.SET:
                    return new SetRequestMessage(VersionCode.V3, messageId, requestId, user, variables, privacy, Messenger.MaxMessageSize, report);
                default:
                    return new GetRequestMessage(VersionCode.V3, messageId, requestId, user, variables, privacy, Messenger.MaxMessageSize, report);
            }
        }

        private static IPrivacyProvider CreatePrivacy(SnmpTarget target)
        {
            // NoAuthNoPriv uses the default pair, which neither signs nor encrypts, and ignores
            // Password and both protocol choices.
            if (target.Level == SecLevel.NoAuthNoPriv)
            {
                return DefaultPrivacyProvider.DefaultPair;
            }

            // One password is used for both the authentication key and the privacy key.
            var password = new OctetString(target.Password ?? string.Empty);
            // Any AuthProtocol other than MD5 selects SHA-1. Below, any PrivProtocol other than
            // DES selects AES.
            IAuthenticationProvider auth = target.AuthProtocol == AuthProtocol.MD5
                ? (IAuthenticationProvider)new MD5AuthenticationProvider(password)
                : new SHA1AuthenticationProvider(password);

            // AuthNoPriv, and any level other than NoAuthNoPriv and AuthPriv, signs messages
            // without encrypting them.
            if (target.Level != SecLevel.AuthPriv)
            {
                return new DefaultPrivacyProvider(auth);
            }

            return target.PrivProtocol == PrivProtocol.DES
                ? (IPrivacyProvider)new DESPrivacyProvider(password, auth)
                : new AESPrivacyProvider(password, auth);
        }

        /// <summary>
        /// Converts the caller's value into the library type named by value.Type. A type code that
        /// matches no case is sent as Null.
        /// </summary>
        private static ISnmpData ToSnmpData(SnmpValue value)
        {
            switch (value.Type)
            {
                case SnmpValue.INTEGER:
                    return new Integer32((int)value.Num);
                case SnmpValue.OCTET_STRING:
                case SnmpValue.BIT_STRING:
                    // A null Octet array is sent as an empty string rather than failing.
                    return new OctetString(value.Octet ?? new byte[0]);
                case SnmpValue.OPAQUE:
                    return new RawData(SnmpType.Opaque, value.Octet ?? new byte[0]);
                case SnmpValue.OBJECTID:
                    // OID arcs are stored as ints and widened to uint for the library; for
                    // example, {1,3,6,1} becomes 1.3.6.1.
                    return new ObjectIdentifier((value.Oid ?? new int[0]).Select(i => (uint)i).ToArray());
                case SnmpValue.IPADDRESS:
                    return new IP(value.InetAddress);
                case SnmpValue.COUNTER32:
                    return new UnsignedValue(SnmpType.Counter32, (ulong)value.Num);
                case SnmpValue.GAUGE32:
                    return new UnsignedValue(SnmpType.Gauge32, (ulong)value.Num);
                case SnmpValue.TIMETICKS:
                    return new UnsignedValue(SnmpType.TimeTicks, (ulong)value.Num);
                default:
                    return new Null();
            }
        }
    }
}
