/*
 * Finds a named page file under the per-user Windows settings index folder. The static constructor
 * builds the folder path once and records each subfolder name as a locale. GetPageFullPath then
 * probes those locales in order and returns the first existing path. Any setup failure is printed
 * to the console and swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CALBETIA.Service.Main.Assets
{
    public sealed class SettingsPageWindowsHelper
    {
        /// <summary>
        /// Static field initializers run before this body, so Locales already exists when
        /// InitLocales adds to it.
        /// </summary>
        static SettingsPageWindowsHelper()
        {
            try
            {
                InitSettignsDirectory();
                InitLocales();
            }
            catch (Exception e)
            {
                Console.WriteLine($"{nameof(SettingsPageWindowsHelper)}() failed. Exception {e}");
            }
        }

        private static void InitSettignsDirectory()
        {
            // If LocalAppData is unset, Path.Combine throws. The constructor's catch then logs it,
            // and SettingsDirectory stays null, which Directory.Exists treats as missing.
            SettingsDirectory = Path.Combine(Environment.GetEnvironmentVariable("LocalAppData"),
                "Packages\\windows.immersivecontrolpanel_cw5n1h2txyewy\\LocalState\\Indexed\\Settings");
        }

        private static void InitLocales()
        {
            if (Directory.Exists(SettingsDirectory))
            {
                var directories = Directory.GetDirectories(SettingsDirectory);

                foreach (var directory in directories)
                {
                    var locale = Path.GetFileName(directory);
                    Locales.Add(locale);
                }
            }
        }

        /// <summary>
        /// Returns null when the folder or the page is absent. With locales de-DE and en-US and the
        /// page present only under en-US, the first probe misses and the second returns that en-US
        /// path.
        /// </summary>
        public static string GetPageFullPath(string page)
        {
            string pageFullPath = null;

            if (Directory.Exists(SettingsDirectory))
            {
                foreach (var locale in Locales)
                {
                    var path = Path.Combine(SettingsDirectory, locale, page);

                    if (File.Exists(path))
                    {
                        pageFullPath = path;
                        break;
                    }
                }
            }

            return pageFullPath;
        }

        private static string SettingsDirectory;
        private static readonly List<string> Locales = new();
    }
}
