/*
 * Builds the two fixed sets of license server settings, official and test. Each call returns a new
 * object, so a caller can change it without affecting anyone else.
 */
using OBROVIK.Utility.DomainModel.LicenseServer;

namespace OBROVIK.Utility.Common.License.Configuration;

public sealed class LicenseServerSettingsFactory
{
    /// <summary>
    /// ConfigurationService uses this variant and passes its Password through Decrypt before use.
    /// </summary>
    public static RemoteLicenseServerSettings CreateOfficialLicensingServerConfiguration()
    {
        return new RemoteLicenseServerSettings
        {
            Url       = "https://www.activation.example",
            SystemId  = "OBROVIK",
            Password  = "<official-license-server-password>",
            ForceFlag = "1"
        };
    }

    public static RemoteLicenseServerSettings CreateTestLicensingServerConfiguration()
    {
        return new RemoteLicenseServerSettings
        {
            Url       = "https://test.activation.example:8080",
            SystemId  = "OBROVIK",
            Password  = "<test-license-server-password>",
            ForceFlag = "1"
        };
    }
}
