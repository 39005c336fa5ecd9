/*
 * Loads the database settings for this tool from a JSON file and decrypts the stored password
 * before handing them out. If the file is missing, the path is reported in red on the console. If
 * the file is missing or its content deserializes to null, default settings are returned, so
 * callers never receive null.
 */
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Newtonsoft.Json;
using System;
using System.IO;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class Configuration
    {
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        public static string GetExecutingDirectoryName()
        {
            return new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location).Directory.FullName;
        }

        public static DatabaseSettings LoadDbConfig()
        {
            DatabaseSettings settings = null;
            // The file sits in a conf folder beside the executable's parent folder. For example,
            // an entry assembly in /app/bin resolves to
            // /app/bin/../conf/DatabaseConfiguration.json, which is /app/conf.
            string DBConfigFilePath = Path.Combine(GetExecutingDirectoryName(), "..", "conf", "DatabaseConfiguration.json");
            if (File.Exists(DBConfigFilePath))
            {
                settings = JsonConvert.DeserializeObject<DatabaseSettings>(
                    File.ReadAllText(DBConfigFilePath));
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Error - Database configuration could not be found by path " + DBConfigFilePath);
                Console.ResetColor();
            }

            if (settings == null)
            {
                settings = new DatabaseSettings();
            }
            else
            {
                // Only loaded settings are decrypted; default settings keep the password their
                // constructor gives them.
                settings.Password = Encryptor.Decrypt(settings.Password);
            }

            return settings;
        }
    }
}
