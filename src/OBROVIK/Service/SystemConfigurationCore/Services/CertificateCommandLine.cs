/*
 * Builds the argument string for an OpenSSL req call that creates a new RSA key and a self-signed
 * X.509 certificate in one step, writing an unencrypted key and the certificate to the given
 * paths. Quotes are stripped from each caller-supplied value so it cannot close the surrounding
 * quotes.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;

namespace OBROVIK.Service.SystemConfigurationCore.Services
{
    internal static class CertificateCommandLine
    {
        private static string _organizationName = "JALROVIK Document Solutions";

        public static string BuildGenerateCommand(GenerateCertificateSettings settings, string commonName, string keyPath, string certificatePath)
        {
            string algorithmCommand = GetAlgorithmName(settings.Algorithm);
            // Example: KeyLength 2048, ValidDaysCount 365 and SHA2 give "req -new -newkey rsa:2048
            // -sha256 -days 365 -nodes -x509 ...".
            return $"req -new -newkey rsa:{settings.KeyLength} -{algorithmCommand} -days {settings.ValidDaysCount} -nodes -x509 -subj " +
                $"\"/O={_organizationName}/CN={RemoveQuotes(commonName)}\" " +
                $" -config ./ssl/openssl.cnf -keyout \"{RemoveQuotes(keyPath)}\" -out \"{RemoveQuotes(certificatePath)}\"";
        }

        private static Dictionary<CertificateAlgorithm, string> _algorithmNames =
            new()
            {
                { CertificateAlgorithm.SHA2, "sha256" }
            };

        private static string GetAlgorithmName(CertificateAlgorithm algorithm)
        {
            // Algorithms missing from the table fall back to their uppercased enum name as the
            // digest flag.
            if (!_algorithmNames.TryGetValue(algorithm, out var value))
            {
                return algorithm.ToString().ToUpperInvariant();
            }

            return value;
        }

        /// <summary>
        /// A null value stays null and is inserted as empty text by the interpolation.
        /// </summary>
        private static string RemoveQuotes(string value)
        {
            return value?.Replace("\"", string.Empty);
        }
    }
}
