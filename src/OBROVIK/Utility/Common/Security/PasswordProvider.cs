/*
 * Reads the string-to-string JSON object in conf/security.json once, when the class is first used,
 * and hands out decrypted entries by key. A failed read or parse is logged, and security stays
 * null, so every GetPassword call then returns null. Otherwise a missing key also gives null, and
 * a present one is decrypted by the shared Rijndael instance.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;

namespace OBROVIK.Utility.Common.Security
{
    public class PasswordProvider
    {
        private static readonly Lazy<ILogger<PasswordProvider>> Logger;
        /// <summary>
        /// A relative path, so it is resolved against the process's current working directory.
        /// </summary>
        private const string ApplicationSecurityPath = "conf/security.json";

        /// <summary>
        /// Each constant's value is its own name and serves as a key in the JSON file.
        /// </summary>
        public const string ImportKnaPassword = nameof(ImportKnaPassword);
        public const string NetViewerPassword = nameof(NetViewerPassword);
        public const string CommandCenterPassword = nameof(CommandCenterPassword);
        public const string DeviceRegistrationPassword = nameof(DeviceRegistrationPassword);

        private static Dictionary<string, string> security;

        private static ILogger<PasswordProvider> Log => Logger.Value;

        static PasswordProvider()
        {
            Logger = IoC.Instance().GetLazy<ILogger<PasswordProvider>>();

            try
            {
                // Guarantee that this blocking call complete before trying to access the security json file.
                using var fileStream = File.OpenRead(ApplicationSecurityPath);
                using var reader = new StreamReader(fileStream);

                security = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd());
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Fail to obtain passwords");
            }
        }

        public static string GetPassword(string key)
        {
            if (security == null || !security.ContainsKey(key))
                return null;

            return ((IEncryption)EncryptWithRijndaelAlgorithm.Instance).Decrypt(security?[key]);
        }
    }
}
