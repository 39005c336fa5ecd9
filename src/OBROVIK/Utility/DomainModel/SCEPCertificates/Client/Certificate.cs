/*
 * Pairs an X509Certificate2 public certificate with a string private part. Both are set once in
 * the constructor and are read-only afterwards.
 */
using System.Security.Cryptography.X509Certificates;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Client
{
    public class Certificate
    {
        public Certificate(X509Certificate2 @public, string @private)
        {
            Public = @public;
            Private = @private;
        }

        public X509Certificate2 Public { get; }

        public string Private { get; }
    }
}
