/*
 * Pulls a certificate out of a byte payload. The bytes are decoded as UTF-8 text, the text between
 * the PEM BEGIN and END markers is cut out and trimmed, and it is handed to X509Certificate2. The
 * result is null on empty text, on an empty block, or on any exception.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace OBROVIK.Utility.DomainModel.Device.Certificates.Models
{
    public class CertificateHelper
    {
        private byte[] SOAPResponce;
        private string x64EncodedString;
        private const string BEGIN_CERTIFICATE = "-----BEGIN CERTIFICATE-----";
        private const string END_CERTIFICATE = "-----END CERTIFICATE-----";

        public CertificateHelper(byte[] SOAPResponce)
        {
            this.SOAPResponce = SOAPResponce;
            // Encoding.UTF8.GetString throws ArgumentNullException for a null array, so the
            // constructor needs a non-null payload.
            this.x64EncodedString = Encoding.UTF8.GetString(SOAPResponce);
        }

        public string X64EncodedString
        {
            get { return x64EncodedString; }
        }

        public X509Certificate2 GetX509Certificate()
        {
            try
            {
                if (SOAPResponce != null && !string.IsNullOrEmpty(x64EncodedString))
                {

                    // Worked example: BEGIN at index 0 (27 chars) and END at index 100 give start
                    // 27 and length 100 - 0 - 27 = 73, which is the body between the markers. If
                    // END precedes BEGIN, the length is negative, Substring throws, and the catch
                    // returns null.
                    var certificate = x64EncodedString.Substring(x64EncodedString.IndexOf(BEGIN_CERTIFICATE) + BEGIN_CERTIFICATE.Length, x64EncodedString.IndexOf(END_CERTIFICATE) - x64EncodedString.IndexOf(BEGIN_CERTIFICATE) - BEGIN_CERTIFICATE.Length).Trim();

                    if (!string.IsNullOrEmpty(certificate))
                    {
                        // The markers were stripped, so the constructor receives only the trimmed
                        // body text as bytes.
                        return new X509Certificate2(Encoding.GetEncoding(0).GetBytes(certificate));
                    }

                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
