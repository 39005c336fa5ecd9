/*
 * Specializes the base PKI operation only by overriding its message type with a fixed value; the
 * constructor passes the server context, CSR configuration, signer certificate and signer private
 * key unchanged to the base.
 */
using Org.BouncyCastle.Crypto;
using OBROVIK.Utility.Communication.Clients.Scep.Utils;
using OBROVIK.Utility.DomainModel.SCEPCertificates.Client;
using System.Security.Cryptography.X509Certificates;

namespace OBROVIK.Utility.Communication.Clients.Scep
{
    class EnrollPkiOperation : PkiOperation
    {
        public EnrollPkiOperation(ServerContext context, CsrConfiguration configuration, X509Certificate2 signer, AsymmetricKeyParameter signerPrivateKey)
            : base(context, configuration, signer, signerPrivateKey)
        {
        }

        protected override int MessageType => 19;
    }
}
