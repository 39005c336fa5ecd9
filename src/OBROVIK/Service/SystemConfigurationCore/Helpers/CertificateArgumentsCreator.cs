/*
 * Builds the argument string for an OpenSSL "req" call that creates a self-signed X.509
 * certificate and unencrypted key from the settings. Names and paths are escaped so each stays one
 * quoted argument.
 */
using System.Collections.Generic;
using System.Text;
using OBROVIK.Utility.DomainModel.SystemConfiguration; // for GenerateCertificateSettings
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Service.SystemConfigurationCore.Helpers
{
    internal static class CertificateArgumentsCreator
    {
        /// <summary>
        /// Fixed organization (O) value in every certificate subject; CN comes from the caller.
        /// </summary>
        private static string GARTEDOR = "JALROVIK Document Solutions";

        private static Dictionary<CertificateAlgorithm, string> mapping =
            new()
            {
                { CertificateAlgorithm.SHA2, "sha256" },
            };

        public static string CreateGenerationArguments(GenerateCertificateSettings settings, string certificateName, string pemFilename, string crtFilename)
        {
            string algorithmArgument = GetAlgorithmArgument(settings.Algorithm);
            string arguments = $"req -new -newkey rsa:{settings.KeyLength} -{algorithmArgument} -days {settings.ValidDaysCount} -nodes -x509 -subj "
                + $"\"/O={GARTEDOR}/CN={EscapeQuotedArgument(certificateName)}\" "
                + $" -config ./ssl/openssl.cnf -keyout \"{EscapeQuotedArgument(pemFilename)}\" -out \"{EscapeQuotedArgument(crtFilename)}\"";

            return arguments;
        }

        /// <summary>
        /// Backslashes stay literal unless they precede a quote. Example: a\"b becomes a\\\"b, with
        /// the one backslash doubled plus one more to escape the quote.
        /// </summary>
        private static string EscapeQuotedArgument(string value)
        {
            var builder = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                builder.Append(c);
            }

            // Trailing backslashes are doubled so the caller's closing quote is not escaped, e.g.
            // C:\dir\ becomes C:\dir\\.
            builder.Append('\\', backslashes * 2);
            return builder.ToString();
        }

        private static string GetAlgorithmArgument(CertificateAlgorithm algorithm)
        {
            // Unmapped algorithms fall back to their upper-cased enum name as the digest flag.
            if (!mapping.TryGetValue(algorithm, out string? argument))
            {
                return algorithm.ToString().ToUpperInvariant();
            }

            return argument!;
        }
    }
}
