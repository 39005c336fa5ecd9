/*
 * Builds byte payloads and sends them to a device over IPP. SentDataToDevice wraps a byte array in
 * an IPP Print-Job message with charset, language, printer-uri and job and document names, then
 * sends it synchronously through AsyncHelper. Each Prepare method builds a byte array by placing a
 * body between a 20-byte front tag and a trailing tag. Both tags are stored XOR-masked with 0x70
 * and unmasked at run time. The bodies are an install package, an activation record, or a quoted
 * application id, and each result can be passed as the data argument of SentDataToDevice.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.HyPASController.SendData;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
    public sealed class DeviceHelper
    {
        private static readonly ILogger Log = IoC.Instance().Get<ILogger<DeviceHelper>>();

        public int SentDataToDevice(string ipAddress, string ippPath, byte[] data)
        {
            int result = 0;
            Log.LogDebug($"SentDataToDevice(\"{ipAddress}\", \"{ippPath}\", out data) started");

            // A null payload returns 0 without building a message or contacting the device;
            // otherwise the result is whatever msg.SendData yields.
            if (data == null)
            {
                return result;
            }
            IppMessage msg = new IppMessage(IppOperation.PrintJob, data);
            msg.addTag(new IppTagMsg(IppTag.CharacterSet, "attributes-charset", "utf-8"));
            msg.addTag(new IppTagMsg(IppTag.NaturalLanguage, "attributes-natural-language", "en-us"));
            // A string that isn't an IP literal, such as a host name, leaves ipAddres null and
            // takes the plain URI form below.
            var ipAddres = IPAddress.TryParse(ipAddress, out IPAddress ip) ? ip : null;
            string uri;
            if (ipAddres != null &&
                ipAddres.AddressFamily ==
                System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                uri = "ipp://[" + ipAddress.Replace("%" + ipAddres.ScopeId, "") + "]" + ippPath;
            }
            else
            {
                uri = "ipp://" + ipAddress + ippPath;
            }

            msg.addTag(new IppTagMsg(IppTag.uri, "printer-uri", uri));
            msg.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "job-name", "IPP Send Data"));
            msg.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "document-name", "Send Data"));

            Log.LogDebug($"SentDataToDevice(): IppMessage is ready for send: {msg}");
            // SendData receives the raw address and path, not uri; the built uri only travels
            // inside the message as the printer-uri attribute.
            result = AsyncHelper.RunSync(() => msg.SendData(ipAddress, ippPath));
            Log.LogDebug($"SentDataToDevice(\"{ipAddress}\", \"{ippPath}\") returned \"{result}\" result");
            return result;
        }

        /// <summary>
        /// Output layout: front tag at bytes 0–19, the whole package from offset 20, then the
        /// 10-byte trailing tag. A 100-byte package gives 20 + 100 + 10 = 130 bytes, with the
        /// trailing tag at offset 120. Only an IOException yields false; other exceptions, such as
        /// the one a null package raises in MemoryStream, propagate.
        /// </summary>
        public bool PrepareInstallData(byte[] package, out byte[] data)
        {
            Log.LogDebug("PrepareInstallData() started");
            data = null;

            try
            {
                byte[] tagFrontEscape =
                {
                    0x51, 0x22, 0x51, 0x50, 0x3b, 0x23, 0x25, 0x23, 0x50, 0x52, 0x3a, 0x26, 0x31, 0x20, 0x52, 0x5c, 0x41,
                    0x5c, 0x41, 0x4b
                };
                byte[] tagBehindEscape = {0x27, 0x22, 0x35, 0x34, 0x4b, 0x35, 0x28, 0x39, 0x24, 0x4b};

                // Both tags are unmasked in place by XOR with 0x70 before they are copied into
                // data.
                for (int i = 0; i < tagFrontEscape.Length; i++)
                {
                    tagFrontEscape[i] = ((byte) (tagFrontEscape[i] ^ 0x70));
                }

                for (int i = 0; i < tagBehindEscape.Length; i++)
                {
                    tagBehindEscape[i] = ((byte) (tagBehindEscape[i] ^ 0x70));
                }

                StreamReader reader = new StreamReader(new MemoryStream(package));

                data = new byte[reader.BaseStream.Length + tagFrontEscape.Length + tagBehindEscape.Length];

                Buffer.BlockCopy(tagFrontEscape, 0, data, 0, tagFrontEscape.Length);
                // Reading starts at offset 20, right after the front tag, and requests the full
                // package length; a MemoryStream over a byte array returns it all in one call.
                reader.BaseStream.Read(data, 20, (int) reader.BaseStream.Length);
                // Reading moved the stream position but not its Length, so Length + 20 is exactly
                // where the package bytes end.
                Buffer.BlockCopy(tagBehindEscape, 0, data, (int) reader.BaseStream.Length + 20, tagBehindEscape.Length);

                reader.Dispose();
                reader = null;
            }
            catch (IOException ex)
            {
                Log.LogError(
                    $"Exception occured during install data preparation. Exception: {ex}");
                return false;
            }

            return true;
        }

        public void PrepareActivateData(string serialNumber, string applicationId, string licenseKey, out byte[] data)
        {
            Log.LogDebug(
                $"PrepareActivateData(\"{serialNumber}\", \"{applicationId}\", \"licenseKey\", out data)");
            // On any exception the error is only logged and data remains null; this method has no
            // return value, so callers can detect failure only by checking data for null.
            data = null;

            try
            {
                byte[] tagFrontEscape =
                {
                    0x51, 0x22, 0x51, 0x50, 0x3b, 0x23, 0x25, 0x23, 0x50, 0x52, 0x31, 0x33, 0x31, 0x33, 0x52, 0x5c,
                    0x41, 0x5c, 0x41, 0x4b
                };
                byte[] tagBehindEscape = {0x27, 0x22, 0x35, 0x34, 0x4b, 0x35, 0x28, 0x39, 0x24, 0x4b};

                for (int i = 0; i < tagFrontEscape.Length; i++)
                {
                    tagFrontEscape[i] = ((byte) (tagFrontEscape[i] ^ 0x70));
                }

                for (int i = 0; i < tagBehindEscape.Length; i++)
                {
                    tagBehindEscape[i] = ((byte) (tagBehindEscape[i] ^ 0x70));
                }

                // The body is two CRLF-ended lines: ",,," and "serial,appId,key,". For example,
                // "S1", "A" and "K" give ",,,\r\nS1,A,K,\r\n", which is 14 bytes, and the array
                // totals 20 + 14 + 10 = 44.
                string info = ",,,\r\n" + serialNumber + "," + applicationId + "," + licenseKey + ",\r\n";
                byte[] infoBytes = Encoding.UTF8.GetBytes(info);
                data = new byte[infoBytes.Length + tagFrontEscape.Length + tagBehindEscape.Length];

                Buffer.BlockCopy(tagFrontEscape, 0, data, 0, tagFrontEscape.Length);
                // 0x14 is 20, the front tag length, so the body starts directly after the tag and
                // the trailing tag directly after the body.
                Buffer.BlockCopy(infoBytes, 0, data, 0x14, infoBytes.Length);
                Buffer.BlockCopy(tagBehindEscape, 0, data, infoBytes.Length + 0x14, tagBehindEscape.Length);
            }
            catch (Exception ex)
            {
                Log.LogError(
                    $"PrepareActivateData() has failed. Exception: {ex}");
            }
        }

        public void PrepareUninstallData(string applicationId, out byte[] data)
        {
            Log.LogDebug($"PrepareUninstallData(\"{applicationId}\", out data) started");
            // Same pattern as activation: failures are logged and leave data null. This front tag
            // differs from the install one in its last bytes, and the trailing tag here is six
            // bytes long.
            data = null;

            try
            {
                byte[] tagFrontEscape =
                {
                    0x51, 0x22, 0x51, 0x50, 0x3b, 0x23, 0x25, 0x23, 0x50, 0x52, 0x3a, 0x26, 0x31, 0x20, 0x52, 0x5c, 0x41,
                    0x5c, 0x42, 0x5c
                };
                byte[] tagBehindEscape = {0x4b, 0x35, 0x28, 0x39, 0x24, 0x4b};

                // The id is wrapped in double quotes; "abc" gives 5 body bytes and 20 + 5 + 6 = 31
                // in total. A null id concatenates as empty, leaving just the two quotes.
                byte[] uninstallcmdName = Encoding.UTF8.GetBytes("\"" + applicationId + "\"");

                for (int i = 0; i < tagFrontEscape.Length; i++)
                {
                    tagFrontEscape[i] = ((byte) (tagFrontEscape[i] ^ 0x70));
                }

                for (int i = 0; i < tagBehindEscape.Length; i++)
                {
                    tagBehindEscape[i] = ((byte) (tagBehindEscape[i] ^ 0x70));
                }

                data = new byte[uninstallcmdName.Length + tagFrontEscape.Length + tagBehindEscape.Length];

                Buffer.BlockCopy(tagFrontEscape, 0, data, 0, tagFrontEscape.Length);
                Buffer.BlockCopy(uninstallcmdName, 0, data, 0x14, uninstallcmdName.Length);
                Buffer.BlockCopy(tagBehindEscape, 0, data, uninstallcmdName.Length + 0x14, tagBehindEscape.Length);
            }
            catch (Exception ex)
            {
                Log.LogError(
                    $"PrepareUninstallData() has failed. Exception: {ex}");
            }
        }
    }
}
