/*
 * Validates license-key and product-id text, resolves a host's non-loopback address, and maps
 * between license-server request and response models and the app's own models. Request builders
 * take an address such as one from GetHostIpAddress, plus settings or product ids, and produce
 * arrays for the server. Response converters parse the server's issue flag into an enum and set
 * Success through the private IsSuccessFlag overloads. ShouldDoRetry lets callers decide from
 * those flags whether to call again, and GetEncryptedJson serializes and then encrypts a payload.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Common.License
{
    public class LicenseUtils
    {
        /// <summary>
        /// Not anchored, so any input that contains 20 digits in a row or the dashed five-group
        /// form matches, e.g. "key:12345678901234567890x" passes IsLiceseKey.
        /// </summary>
        public const string LicenseKeyPattern = @"\d{20}|\d{4}-\d{4}-\d{4}-\d{4}-\d{4}";
        /// <summary>
        /// Anchored, so the whole input must be exactly 16 ASCII letters or digits; a 17-character
        /// id fails.
        /// </summary>
        public const string ProductIdPattern = @"^[A-Za-z0-9]{16}$";

        public static bool IsLiceseKey(string input)
        {
            // Null, empty or whitespace input returns false before the regex runs, so
            // Regex.IsMatch never receives null.
            return !string.IsNullOrWhiteSpace(input) && Regex.IsMatch(input, LicenseKeyPattern);
        }

        public static bool IsProductId(string input)
        {
            return !string.IsNullOrWhiteSpace(input) && Regex.IsMatch(input, ProductIdPattern);
        }

        public static async Task<string> GetHostIpAddress(string hostName)
        {
            // Get host by name.
            var addresses = await Dns.GetHostAddressesAsync(hostName);
            // Get supported address and convert to string.
            foreach (var ip in addresses)
            {
                var ipAddress = ip.ToString();

                // Only these two loopback literals are skipped; the first other address in DNS
                // order is returned, IPv4 or IPv6, and null is returned when none is left.
                if (!ipAddress.Equals("::1") && !ipAddress.Equals("127.0.0.1"))
                    return ipAddress;
            }

            return null;
        }

        /// <summary>
        /// Always returns a one-element array; the caller's address fills User, and the settings
        /// supply SysName and ForceFlg.
        /// </summary>
        public static IssueLicenseKeyRequestBodyModel[] Convert(RemoteLicenseServerSettings serverSettings, string ipAddress, string productId, string serialNumber)
        {
            return new IssueLicenseKeyRequestBodyModel[]
            {
                new IssueLicenseKeyRequestBodyModel
                {
                    User = ipAddress,
                    ProductID = productId,
                    MachineNo = serialNumber,
                    SysName = serverSettings.SystemId,
                    ForceFlg = serverSettings.ForceFlag
                }
            };
        }

        public static LicenseKeyRequestBodyModel[] Convert(IEnumerable<string> productIds, string systemId, string ipAddress)
        {
            // Builds one request per product id, in input order; an empty sequence gives an empty
            // array.
            return productIds.Select(productId => new LicenseKeyRequestBodyModel
            {
                User = ipAddress,
                SysName = systemId,
                ProductID = productId,
            }).ToArray();
        }

        public static GetInformationModel Convert(GetInformationResponseBodyModel model)
        {
            // A null response maps to null rather than to a failed model.
            if (model == null)
                return null;

            // ApplicationId and ActFnCode are both taken from the response's ActFnCode.
            var info = new GetInformationModel
            {
                ProductID = model.ProductID,
                SerialNumber = model.MachineNo,
                ApplicationId = model.ActFnCode,
                ApplicationName = model.ActFnName,
                LicenseKey = model.LicenseKey,
                IssueDate = model.IssueDate,
                ActFnCode = model.ActFnCode
            };

            // When IssueFlg does not parse, null included, IssueFlag is left unset and the parsed
            // check below forces Success to false; a numeric string parses even when no member has
            // that value.
            var parsed = Enum.TryParse(model.IssueFlg, out LicenseInformationIssueFlag flag);
            if (parsed)
                info.IssueFlag = flag;

            info.Success = parsed && IsSuccessFlag(info.IssueFlag);

            return info;
        }

        public static LicenseInformationModel Convert(IssueLicenseKeyResponseBodyModel model)
        {
            if (model == null)
                return null;

            var info = new LicenseInformationModel
            {
                ProductID = model.ProductID,
                SerialNumber = model.MachineNo,
                ApplicationId = model.ActFnCode,
                ApplicationName = model.ActFnName,
                LicenseKey = model.LicenseKey,
                IssueDate = model.IssueDate,
            };

            // Same parse-then-check rule as the converter above, using the IssueFlag enum.
            var parsed = Enum.TryParse(model.IssueFlg, out IssueFlag flag);
            if (parsed)
                info.IssueFlag = flag;

            info.Success = parsed && IsSuccessFlag(info.IssueFlag);

            return info;
        }

        /// <summary>
        /// Only 정상 and 신규발급 count as success; every other member, such as 시스템에러, is a failure.
        /// </summary>
        static bool IsSuccessFlag(IssueFlag issueFlag)
        {
            // 0 => 정상, 1 => 신규발급
            return issueFlag == IssueFlag.정상 || issueFlag == IssueFlag.신규발급;
        }

        static bool IsSuccessFlag(LicenseInformationIssueFlag issueFlag)
        {
            // 0 => 정상, 1 => 신규발급
            return issueFlag == LicenseInformationIssueFlag.정상 || issueFlag == LicenseInformationIssueFlag.신규발급;
        }

        /// <summary>
        /// Null data gives null; otherwise the data is serialized with JsonHelpers and encrypted
        /// through the IEncryption interface of the shared EncryptWithRijndaelAlgorithm instance.
        /// </summary>
        public static string GetEncryptedJson<T>(T data)
        {
            if (data == null)
                return null;

            var encryption = EncryptWithRijndaelAlgorithm.Instance;
            var json = JsonHelpers.Serialize(data);

            return ((IEncryption)encryption).Encrypt(json);
        }

        /// <summary>
        /// Retries for 마이그레이션, 정보없음 and 시스템에러; all other flags, the success ones included, are
        /// final.
        /// </summary>
        public static bool ShouldDoRetry(IssueFlag flag)
        {
            return flag == IssueFlag.마이그레이션 || flag == IssueFlag.정보없음 || flag == IssueFlag.시스템에러;
        }

        /// <summary>
        /// For information requests, only 시스템에러 triggers a retry.
        /// </summary>
        public static bool ShouldDoRetry(LicenseInformationIssueFlag flag)
        {
            return flag == LicenseInformationIssueFlag.시스템에러;
        }
    }
}
