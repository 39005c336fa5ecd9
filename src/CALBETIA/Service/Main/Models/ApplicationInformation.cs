/*
 * Exposes the entry assembly's informational version. The value is read once, when the type is
 * first used, and then served from a cache.
 */
namespace CALBETIA.Service.Main.Models
{
    using System.Reflection;

    internal sealed class ApplicationInformation
    {
        private static readonly string _version;

        static ApplicationInformation()
        {
            // If there is no entry assembly or it lacks this attribute, the chain throws a
            // NullReferenceException. The runtime wraps it in a TypeInitializationException.
            _version = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                .InformationalVersion;
        }

        public static string Version
        {
            get { return _version; }
        }
    }
}
