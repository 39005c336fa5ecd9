/*
 * Static helpers for the service. They map discovery settings to discovery details, render
 * devices, discovery status and settings as log text, post HTTP requests and deserialize the
 * replies, and build task-manager requests for device registration and firmware download. Others
 * join URIs, convert BouncyCastle RSA keys into .NET RSAParameters, download streams, and test
 * firmware versions and a registration-status message. The methods keep no mutable state; the only
 * shared value is the read-only message compared by IsAreadyRegisteredStateDrsAppMessage.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

using CALBETIA.Service.Main.Models;
using static CALBETIA.Service.Main.Assets.Converters.ConverterRepository;
using OBROVIK.Utility.Communication.Helpers;
using CALBETIA.Service.Main.Models.Integration;
using OBROVIK.Utility.DomainModel.RegisterDevice.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Service;

namespace CALBETIA.Service.Main.Assets
{
    internal sealed class Util
    {
        /// <summary>
        /// Built once at type initialization from the enum member names of the two states, so
        /// renaming either member changes this text and therefore what
        /// IsAreadyRegisteredStateDrsAppMessage accepts.
        /// </summary>
        public static readonly string AlreadyRegisteredStateDrsAppMessage = string.Format("Cannot update status to {0} because the current status is {1}.", DeviceRegistrationState.Partial_RegisteredInDORDALIX, DeviceRegistrationState.Registered);

        /// <summary>
        /// Copies the label and the three discovery-mode fields as they are and converts the
        /// communication setting through CommunicationSettingConverter; a null settings argument
        /// throws on the first property read.
        /// </summary>
        public static DiscoveryDetails Convert(DiscoverySettings settings)
        {
            return new DiscoveryDetails()
            {
                Label = settings.Label,
                ByLocalNetwork = settings.ByLocalNetwork,
                ByAddresses = settings.ByAddresses,
                ByRangesAddresses = settings.ByRangesAddresses,
                DeviceConnectionParams = CommunicationSettingConverter.Convert(settings.CommunicationSetting)
            };
        }

        public static string ToString(DeviceInformationDetails deviceDetails)
        {
            return $"DeviceId={deviceDetails.DeviceId}, SerialNumber={deviceDetails.SerialNumber}, {deviceDetails.ModelName}({deviceDetails.IpAddress}), HostName={deviceDetails.HostName}"; ;
        }
        public static string ToString(DiscoveryStatus discoveryStatus)
        {
            var s = new StringBuilder();

            // A null status is rendered as the word null instead of throwing; every appended field
            // starts with a space, so the result has a leading space, and task fields are omitted
            // when StatusResult is null.
            if (discoveryStatus != null)
            {
                s.Append($" NewlyDiscovered = {discoveryStatus.NewlyDiscovered}");
                s.Append($" PreviouslyDeleted = {discoveryStatus.PreviouslyDeleted}");
                if (discoveryStatus.StatusResult != null)
                {
                    s.Append($" StatusResult.TaskStatus = {discoveryStatus.StatusResult.TaskStatus}");
                    s.Append($" StatusResult.PercentageDone = {discoveryStatus.StatusResult.PercentageDone}");
                }
            }
            else
            {
                s.Append("null");
            }

            return s.ToString();
        }

        public static string ToLog(DiscoverySettings discoverySettings)
        {
            string logString = null;
            // Encrypt runs on the object returned by Clone, not on the argument; a null argument
            // or a Clone result of another type makes the method return null.
            var clonedDiscoverySettings = discoverySettings?.Clone() as DiscoverySettings;
            if (clonedDiscoverySettings != null)
            {
                EncryptorHelper.Encrypt(clonedDiscoverySettings);
                logString = JsonHelpers.Serialize<DiscoverySettings>(clonedDiscoverySettings);
            }

            return logString;
        }

        public static string ToLog(CommunicationSettings communicationSettings)
        {
            string logString = null;
            // Same clone, encrypt and serialize sequence as the DiscoverySettings overload,
            // returning null under the same conditions.
            var clonedCommunicationSettings = communicationSettings?.Clone() as CommunicationSettings;
            if (clonedCommunicationSettings != null)
            {
                EncryptorHelper.Encrypt(clonedCommunicationSettings);
                logString = JsonHelpers.Serialize<CommunicationSettings>(clonedCommunicationSettings);
            }

            return logString;
        }




        public static async Task<TResult> PostRequest<TResult, TModel>(string route, TModel model, Func<string, TResult> deserializer = null)
        {
            var responseMessage = await PostHelper.PostRequest<TModel>(route, model);
            // The body is read before the status check, and a non-success status raises
            // FailedHttpResponseException built from the response, so callers only receive a
            // result for successful replies.
            var responseString = await responseMessage.Content.ReadAsStringAsync();

            if (!responseMessage.IsSuccessStatusCode)
            {
                throw new FailedHttpResponseException(responseMessage);
            }

            // Without a deserializer the body is parsed as JSON into TResult; a supplied
            // deserializer receives the raw body string instead.
            return deserializer == null ? JsonHelpers.CreateFromJsonString<TResult>(responseString) : deserializer(responseString);
        }

        public static ScheduleTaskDeviceRegistrationRequest CreateScheduleTaskDeviceRegistrationRequest(RegisterDevicesInfo registrationSettings)
        {
            // The request runs immediately with no name or description and zero retries.
            return new ScheduleTaskDeviceRegistrationRequest
            {
                RegistrationSettings = registrationSettings,
                Schedule = TaskTrigger.Immediately, // ATTENTION: This must be a type of TaskTrigger.Immediately
                TaskName = string.Empty,
                Description = null,
                Retries = 0,
                RetryInterval = 0
            };
        }

        public static ScheduleTaskRequest CreateFirmwareUpgradeTaskParameters(string modelName, string jsonParams)
        {
            var targetList = new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    Target = modelName,
                    TargetType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.ModelName,
                }
            };

            // One persistent, immediately triggered task targeting a single model name, whose only
            // FirmwareDownload operation carries jsonParams as its parameter string.
            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = $"Downloading firmware package for {modelName}",
                Description = "",
                Schedule = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskTrigger.Immediately,
                Operations = new List<Operation> { new Operation { Type = OBROVIK.Utility.DomainModel.Service.OperationType.FirmwareDownload, Parameters = jsonParams } },
                CreatedBy = "admin",
                Persistent = true,
                TaskType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.FirmwareDownload,
                Targets = new List<OperationTarget> { targetList.ToList().First() }
            };

            return scheduleTaskRequest;
        }

        public static string FormatUri(string baseUri, string route)
        {
            return baseUri.ElementAt(baseUri.Length - 1) == '/' ?
                string.Format("{0}{1}", baseUri, route) :
                string.Format("{0}/{1}", baseUri, route);
        }

        public static System.Security.Cryptography.RSAParameters GetRSAParams(byte[] raw)
        {
            // PrivateKeyFactory parses a DER-encoded PKCS#8 key; for a key without RSA CRT
            // components the as-cast yields null and the next property access throws.
            var privateKeyParams = PrivateKeyFactory.CreateKey(raw) as RsaPrivateCrtKeyParameters;
            // QInv maps to InverseQ, the private Exponent to D and PublicExponent to Exponent;
            // ToByteArrayUnsigned drops any leading sign byte of the big-integer encoding.
            return new System.Security.Cryptography.RSAParameters
            {
                Modulus = privateKeyParams.Modulus.ToByteArrayUnsigned(),
                P = privateKeyParams.P.ToByteArrayUnsigned(),
                Q = privateKeyParams.Q.ToByteArrayUnsigned(),
                DP = privateKeyParams.DP.ToByteArrayUnsigned(),
                DQ = privateKeyParams.DQ.ToByteArrayUnsigned(),
                InverseQ = privateKeyParams.QInv.ToByteArrayUnsigned(),
                D = privateKeyParams.Exponent.ToByteArrayUnsigned(),
                Exponent = privateKeyParams.PublicExponent.ToByteArrayUnsigned()
            };
        }

        public static System.Security.Cryptography.RSAParameters GetRSAParamsFromPublicKey(byte[] raw)
        {
            // Parses a DER-encoded SubjectPublicKeyInfo and fills only Modulus and Exponent, which
            // is all RSAParameters needs for a public key.
            var publicKeyParams = PublicKeyFactory.CreateKey(raw) as RsaKeyParameters;
            return new System.Security.Cryptography.RSAParameters
            {
                Modulus = publicKeyParams.Modulus.ToByteArrayUnsigned(),
                Exponent = publicKeyParams.Exponent.ToByteArrayUnsigned()
            };
        }

        public static async Task<Stream> GetStreamAsync(string url)
        {
            using (var tempClient = new HttpClient())
            {
                // The response is copied into a MemoryStream and rewound to position 0 so the
                // caller can read it from the start after the HttpClient is disposed.
                var stream = await tempClient.GetStreamAsync(url);
                var memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);

                return memoryStream;
            }
        }

        #region Device Firmware

        /// <summary>
        /// Checks whether the firmware version is customized: it must consist of three dot-separated parts
        /// and the second part must start with a letter. Otherwise it returns false.
        /// </summary>
        /// <param name="firmwareVersion"></param>
        public static bool IsFirmwareCustumized(string firmwareVersion)
        {
            if (string.IsNullOrEmpty(firmwareVersion))
            {
                return false;
            }

            var vars = firmwareVersion.Split(new char[] { '.' });
            if (vars.Length != 3)
            {
                return false;
            }

            // With three parts, the first character of the middle part decides: "2.A1.5" gives
            // true and "2.10.5" false.
            return char.IsLetter(vars[1].ElementAt(0));
        }
        #endregion

        public static bool IsAreadyRegisteredStateDrsAppMessage(string message)
        {
            // Exact, case-sensitive comparison against the fixed message; a null message gives
            // false.
            return AlreadyRegisteredStateDrsAppMessage.Equals(message);
        }
    }
}
