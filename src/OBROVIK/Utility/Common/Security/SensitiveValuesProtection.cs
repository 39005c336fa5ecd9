/*
 * Static entry point that forwards value and URL protection to one protector, chosen on first use
 * from the IsSecureMode application setting: hashing in secure mode, LogProtector.Protect
 * otherwise.
 */
using System;

using OBROVIK.Utility.Common.Security.ValueProtector;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;

using Microsoft.Extensions.Options;

namespace OBROVIK.Utility.Common.Security
{
    /// <summary>
    /// Product hasher of sensitive data for proper processing data in log.
    /// </summary>
    public static class SensitiveValuesProtection
    {
        /// <summary>
        /// Object for obtained protected value.
        /// </summary>
        private static Lazy<IValueProtector> valueProtector = new Lazy<IValueProtector>(() => CreateValueProtector());
        /// <summary>
        /// The protector is built once, on first access, and later setting changes are not picked
        /// up.
        /// </summary>
        private static IValueProtector ValueProtector => valueProtector.Value;

        private static IValueProtector CreateValueProtector()
        {
            // If the container or the options are unavailable the expression is null and the
            // default arm picks secure mode.
            return IoC.Instance()?.Get<IOptions<AppSettings>>()?.Value.IsSecureMode switch
            {
                true => new SecureModeValueProtector(),
                false => new NormalModeValueProtector(),
                _ => new SecureModeValueProtector() 
            };
        }

        public static string GetProtectedValue(string value) => ValueProtector.GetProtectedValue(value);

        public static string GetProtectedValue(string value, params string[] sensitiveValues) 
            => ValueProtector.GetProtectedValue(value, sensitiveValues);

        public static string GetProtectedUrl(string value) => ValueProtector.GetProtectedUrl(value);
    }
}
