/*
 * Builds a binary IPP request and posts it over HTTPS. The request is the header, then the
 * operation attributes from the added tags, then the document bytes. Callers construct it with an
 * operation and a payload, add tags in the order they should appear, and then await SendData.
 * WriteIppMessage renders the whole request into a new stream on every call. SendData returns 0 on
 * HTTP 200 and otherwise a numeric code taken from the HTTP status or the failure kind, logging
 * errors rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.HyPASController.SendData
{
    public sealed class IppMessage
    {
        private static readonly ILogger Log = IoC.Instance().Get<ILogger<IppMessage>>();

        private readonly List<IppTagMsg> tags = new List<IppTagMsg>();
        /// <summary>
        /// Never assigned, so the version written is always 1.0.
        /// </summary>
        private byte minorVer;
        private readonly byte[] data;
        private readonly byte majorVer = 1;
        private IppOperation operation = IppOperation.GetPrinterAttributes;

        public IppMessage(IppOperation operation, byte[] data)
        {
            this.operation = operation;
            this.data = data;
        }

        public void addTag(IppTagMsg tag)
        {
            tags.Add(tag);
        }

        public Stream WriteIppMessage()
        {
            Stream ms = new MemoryStream();
            // Header layout: the two version bytes, a two-byte operation id whose high byte is 0,
            // then a four-byte request id of 1.
            ms.WriteByte(majorVer);
            ms.WriteByte(minorVer);
            ms.WriteByte(0);
            ms.WriteByte((byte)operation);
            ms.WriteByte(0);
            ms.WriteByte(0);
            ms.WriteByte(0);
            ms.WriteByte(1);
            // Tag byte 1 opens the operation-attributes group that the added tags fill.
            ms.WriteByte(1);
            foreach (var tag in tags)
            {
                tag.WriteBytes(ms);
            }
            // Tag 2 opens an empty job-attributes group and tag 3 ends the attributes, after which
            // the raw document bytes follow unchanged.
            ms.WriteByte(2);
            ms.WriteByte(3);
            ms.Write(data, 0, data.Length);
            return ms;
        }

        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return true;
        }

        public async Task<int> SendData(string host, string url)
        {
            Log.LogDebug($"SendData(\"{host}\", \"{url}\") started");

            int ret = 0;
            try
            {
                string referer;

                if (System.Net.IPAddress.TryParse(host, out System.Net.IPAddress ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    referer = $"https://[{host.Replace("%" + ip.ScopeId.ToString(),String.Empty)}]{url}";
                }
                else
                {
                    referer = $"https://{host}{url}";
                }

                using (HttpClientHandler handler = new HttpClientHandler()
                {

                    ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => true
                })
                using (var client = new HttpClient(handler))
                using (Stream ms = WriteIppMessage())
                {
                    // WriteIppMessage leaves the position at the end, so without this rewind Read
                    // would copy nothing.
                    ms.Seek(0, SeekOrigin.Begin);
                    byte[] data = new byte[ms.Length];
                    ms.Read(data, 0, data.Length);
                    ByteArrayContent bacontent = new ByteArrayContent(data);
                    bacontent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/ipp");
                    using (HttpResponseMessage response = await client.PostAsync(new Uri(referer), bacontent))
                    {
                        // Any status other than 200 is returned as its number, for example 404, so
                        // callers can tell protocol failures from success (0).
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            ret = Convert.ToInt32(response.StatusCode);
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                // A WebException reports its WebExceptionStatus as an integer, which can overlap
                // numerically with HTTP codes returned elsewhere.
                ret = Convert.ToInt32(webEx.Status);
                Log.LogError($"SendData() has failed. Exception: {webEx.ToString()}");
            }
            catch (Exception ex)
            {
                // Any other failure, such as a bad URI or an error raised by PostAsync, is
                // reported as the ConnectFailure value.
                ret = Convert.ToInt32(WebExceptionStatus.ConnectFailure);
                Log.LogError($"SendData() has failed. Exception: {ex}");
            }

            Log.LogDebug($"SendData(\"{host}\", \"{url}\") returned \"{ret}\"");
            return ret;
        }
    }
}
