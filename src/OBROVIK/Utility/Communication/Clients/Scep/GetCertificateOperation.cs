/*
 * Fetches the CA's next certificate chain over HTTP and returns its certificates only after
 * checking the signed response. The constructor stores the client, URI builder and capabilities,
 * and inspects the given CA chain once. Execute first checks that the server supports the call,
 * then downloads the raw bytes and hands them to Parse. Parse decodes a CMS signed message,
 * verifies it against the current chain and rejects any signer certificate that is not in that
 * chain.
 */
using System;
using Org.BouncyCastle.Crypto;
using OBROVIK.Utility.DomainModel.SCEPCertificates.Client;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Net.Http;
using System.Security.Cryptography.Pkcs;
using OBROVIK.Utility.Communication.Clients.Scep.Utils;

namespace OBROVIK.Utility.Communication.Clients.Scep
{
    class GetCertificateOperation
    {
        protected readonly Capabilities Capabilities;
        protected readonly HttpClient Client;
        protected readonly Uris Uris;
        protected readonly CaCertificates CaCertificates;

        public GetCertificateOperation(HttpClient client, Uris uris, Capabilities capabilities, X509Certificate2Collection caChain)
        {
            Client = client;
            Uris = uris;
            Capabilities = capabilities;
            CaCertificates = CaCertificateInspector.Inspect(caChain);
        }

        public async Task<X509Certificate2Collection> Execute()
        {
            if (!Capabilities.IsGetNextCaCertSupported)
            {
                throw new NotSupportedException();
            }

            var response = await Client.GetByteArrayAsync(Uris.GetNextCaCert());
            return Parse(response);
        }

        X509Certificate2Collection Parse(byte[] response)
        {
            var signed = new SignedCms();
            signed.Decode(response);
            // Passing true checks only the signatures and not the trust of the signer
            // certificates, so the thumbprint loop below is what ties each signer to the known
            // chain.
            signed.CheckSignature(CaCertificates.Chain, true);

            foreach (SignerInfo signerInfo in signed.SignerInfos)
            {
                var signerCertificate = signerInfo.Certificate;
                if (signerCertificate != null &&
                    CaCertificates.Chain.Find(X509FindType.FindByThumbprint, signerCertificate.Thumbprint, false).Count == 0)
                {
                    throw new CryptographicException("The signer certificate is not part of the CA certificate chain.");
                }
            }

            return signed.Certificates;
        }
    }
}
