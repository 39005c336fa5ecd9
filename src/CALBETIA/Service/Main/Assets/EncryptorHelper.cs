/*
 * Encrypts or decrypts, in place, the credential and address strings held by discovery,
 * communication and system settings objects, using one shared IEncryption instance. Discovery
 * settings are handled by forwarding their communication settings to the communication overload.
 * The SystemSettings pair is symmetric: Encrypt and Decrypt touch the same eight fields, and both
 * skip null or empty values, so a round trip leaves empty fields as they were. Nothing is
 * returned; callers see the change on the object they passed in.
 */
using CALBETIA.Service.Main.Models;
using CALBETIA.Service.Main.Models.Integration;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;

namespace CALBETIA.Service.Main.Assets
{
    public class EncryptorHelper
    {
        /// <summary>
        /// Every overload shares this one instance, so Encrypt and Decrypt always go through the
        /// same encryptor.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// A null settings object or a null CommunicationSetting is skipped silently; otherwise
        /// only the nested communication fields change.
        /// </summary>
        public static void Encrypt(DiscoverySettings discoverySettings)
        {
            if (discoverySettings?.CommunicationSetting != null)
            {
                Encrypt(discoverySettings.CommunicationSetting);
            }
        }

        /// <summary>
        /// Rewrites the four SNMP fields in place. Unlike the SystemSettings overloads, no field is
        /// checked for null or empty before it goes to the encryptor. Calling this twice on one
        /// object encrypts the already encrypted values again.
        /// </summary>
        public static void Encrypt(CommunicationSettings communicationSettings)
        {
            if (communicationSettings is not null)
            {
                communicationSettings.SnmpV3UserName = Encryptor.Encrypt(communicationSettings.SnmpV3UserName);
                communicationSettings.SnmpV3Password = Encryptor.Encrypt(communicationSettings.SnmpV3Password);
                communicationSettings.WriteCommunity = Encryptor.Encrypt(communicationSettings.WriteCommunity);
                communicationSettings.ReadCommunity = Encryptor.Encrypt(communicationSettings.ReadCommunity);
            }
        }

        /// <summary>
        /// Each non-empty field is replaced by its ciphertext, and null or empty ones are left
        /// untouched. Decrypt applies the same check, so it never receives them. For example, with
        /// only the user and the password set, just those two fields change and the other six stay
        /// as they were.
        /// </summary>
        public static void Encrypt(SystemSettings settings)
        {
            if (settings is not null)
            {
                if(!string.IsNullOrEmpty(settings.DORDALIXUser))
                {
                    settings.DORDALIXUser = Encryptor.Encrypt(settings.DORDALIXUser);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXPassword))
                {
                    settings.DORDALIXPassword = Encryptor.Encrypt(settings.DORDALIXPassword);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXAccessCode))
                {
                    settings.DORDALIXAccessCode = Encryptor.Encrypt(settings.DORDALIXAccessCode);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXUri))
                {
                    settings.DORDALIXUri = Encryptor.Encrypt(settings.DORDALIXUri);
                }
                if(!string.IsNullOrEmpty(settings.LwaClientId))
                {
                    settings.LwaClientId = Encryptor.Encrypt(settings.LwaClientId);
                }
                if(!string.IsNullOrEmpty(settings.LwaClientSecret))
                {
                    settings.LwaClientSecret = Encryptor.Encrypt(settings.LwaClientSecret);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXExternalIntegrationApiUser))
                {
                    settings.DORDALIXExternalIntegrationApiUser = Encryptor.Encrypt(settings.DORDALIXExternalIntegrationApiUser);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXExternalIntegrationApiPassword))
                {
                    settings.DORDALIXExternalIntegrationApiPassword = Encryptor.Encrypt(settings.DORDALIXExternalIntegrationApiPassword);
                }
            }
        }

        /// <summary>
        /// Mirror of Encrypt(SystemSettings). It expects values produced by that method, field for
        /// field, because every non-empty string is handed to Decrypt as ciphertext.
        /// </summary>
        public static void Decrypt(SystemSettings settings)
        {
            if (settings is not null)
            {
                if(!string.IsNullOrEmpty(settings.DORDALIXUser))
                {
                    settings.DORDALIXUser = Encryptor.Decrypt(settings.DORDALIXUser);;
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXPassword))
                {
                    settings.DORDALIXPassword = Encryptor.Decrypt(settings.DORDALIXPassword);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXAccessCode))
                {
                    settings.DORDALIXAccessCode = Encryptor.Decrypt(settings.DORDALIXAccessCode);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXUri))
                {
                    settings.DORDALIXUri = Encryptor.Decrypt(settings.DORDALIXUri);
                }
                if(!string.IsNullOrEmpty(settings.LwaClientId))
                {
                    settings.LwaClientId = Encryptor.Decrypt(settings.LwaClientId);
                }
                if(!string.IsNullOrEmpty(settings.LwaClientSecret))
                {
                    settings.LwaClientSecret = Encryptor.Decrypt(settings.LwaClientSecret);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXExternalIntegrationApiUser))
                {
                    settings.DORDALIXExternalIntegrationApiUser = Encryptor.Decrypt(settings.DORDALIXExternalIntegrationApiUser);
                }
                if(!string.IsNullOrEmpty(settings.DORDALIXExternalIntegrationApiPassword))
                {
                    settings.DORDALIXExternalIntegrationApiPassword = Encryptor.Decrypt(settings.DORDALIXExternalIntegrationApiPassword);
                }
            }
        }
    }
}
