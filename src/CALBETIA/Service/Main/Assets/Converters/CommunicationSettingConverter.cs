/*
 * Maps SNMP and SSL connection settings between the device-side DeviceConnectionParams and the
 * CommunicationSettings model, with one Convert overload for each direction, each copying the same
 * fields under their counterpart names. A null argument yields null instead of an empty object.
 * Only the direction toward DeviceConnectionParams adds derived data: a flag recording whether an
 * SNMPv3 password was supplied.
 */
using CALBETIA.Service.Main.Models;
using OBROVIK.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;

namespace CALBETIA.Service.Main.Assets.Converters
{
    public sealed class CommunicationSettingConverter
    {
        /// <summary>
        /// Converts to tab model.
        /// </summary>
        /// <param name="connectionParams">The connection parameters.</param>
        /// <returns></returns>
        public CommunicationSettings Convert(DeviceConnectionParams connectionParams)
        {
            // Null in gives null out, so callers must handle a null result rather than a
            // default-filled settings object.
            if (connectionParams == null)
            {
                return null;
            }
            // Fields are copied one to one. The authentication method and encryption type become
            // AuthenticationHash and PrivacyEncryption, and nothing about a newly set password is
            // carried over.
            return new CommunicationSettings
            {
                SnmpTimeout = connectionParams.SnmpTimeout,
                SnmpRetries = connectionParams.SnmpRetries,
                UseSnmpv1v2 = connectionParams.IsUseSnmpv1v2,
                WriteCommunity = connectionParams.WriteCommunity,
                ReadCommunity = connectionParams.ReadCommunity,
                UseSnmpv3 = connectionParams.IsUseSnmpv3,

                SnmpV3UserName = connectionParams.SnmpV3UserName,
                SnmpV3Password = connectionParams.SnmpV3Password,
                UseSnmpV3Authentycation = connectionParams.SnmpV3Authentycation,
                UseSnmpv3Encryption = connectionParams.SnmpV3IsEncryption,

                UseSSL = connectionParams.IsUseSSL,
                AuthenticationHash = connectionParams.SnmpV3AuthentycationMethod,
                PrivacyEncryption = connectionParams.SnmpV3EncryptionType
            };
        }

        /// <summary>
        /// Converts to data base.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public DeviceConnectionParams Convert(CommunicationSettings settings)
        {
            if (settings == null)
            {
                return null;
            }
            // Besides the reverse field copy, IsNewPasswordSet is derived from the password: an
            // empty or null SnmpV3Password gives IsNewSnmpv3PasswordSet false, while any non-empty
            // text such as "abc" gives true.
            return new DeviceConnectionParams
            {
                SnmpTimeout = settings.SnmpTimeout,
                SnmpRetries = settings.SnmpRetries,
                IsUseSnmpv1v2 = settings.UseSnmpv1v2,
                WriteCommunity = settings.WriteCommunity,
                ReadCommunity = settings.ReadCommunity,
                IsUseSnmpv3 = settings.UseSnmpv3,

                SnmpV3UserName = settings.SnmpV3UserName,
                SnmpV3Password = settings.SnmpV3Password,
                SnmpV3Authentycation = settings.UseSnmpV3Authentycation,
                SnmpV3IsEncryption = settings.UseSnmpv3Encryption,

                IsUseSSL = settings.UseSSL,
                SnmpV3AuthentycationMethod = settings.AuthenticationHash,
                SnmpV3EncryptionType = settings.PrivacyEncryption,
                IsNewPasswordSet = new NewPasswordSet
                {
                    IsNewSnmpv3PasswordSet = !string.IsNullOrEmpty(settings.SnmpV3Password)
                }
            };
        }
    }
}
