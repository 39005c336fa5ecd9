/*
 * Collects values from the subkeys of an HKEY_LOCAL_MACHINE registry key into a list the caller
 * supplies, skipping duplicates. Subclasses name the key and the value to read. ExtractIpFrom is a
 * hook that returns the value unchanged unless overridden. Any exception ends the scan silently,
 * and entries added before it stay in the list.
 */
namespace CALBETIA.Service.Main.Services.LocalPrintersFinder
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;

    public abstract class BaseLocalPrinterIpFinder
    {
        protected abstract string BaseRegisterKey { get; }
        protected abstract string IpLocationKey { get; }

        /// <summary>
        /// The same list can be passed to several finders to merge their results. Entries already
        /// in it are not added again.
        /// </summary>
        public void Find(List<string> result)
        {
            try
            {
                using (var printer = Registry.LocalMachine.OpenSubKey(BaseRegisterKey))
                {
                    // A missing base key leaves the list untouched.
                    if (printer == null)
                    {
                        return;
                    }

                    foreach (var subKeyName in printer.GetSubKeyNames())
                    {
                        using (var subKey = printer.OpenSubKey(subKeyName))
                        {
                            //No resolving needed as the IP address is stored in the local registry
                            var location = (string)subKey.GetValue(IpLocationKey, string.Empty, RegistryValueOptions.DoNotExpandEnvironmentNames);
                            // ExtractIpFrom runs before the emptiness check, so an override must
                            // cope with the empty-string default.
                            var ip = ExtractIpFrom(location);
                            if (string.IsNullOrEmpty(location) || result.Contains(ip))
                            {
                                continue;
                            }

                            result.Add(ip);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected virtual string ExtractIpFrom(string location)
        {
            return location;
        }
    }
}
