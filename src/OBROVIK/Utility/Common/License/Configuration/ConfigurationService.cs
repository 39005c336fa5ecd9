/*
 * Supplies the license server configuration. Each GetConfiguration call takes a fresh copy of the
 * official settings from the factory and replaces its stored password with the decrypted one.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.License.Configuration;

public sealed class ConfigurationService : IConfigurationService
{
    private readonly IEncryption _encryption = EncryptWithRijndaelAlgorithm.Instance;
    private readonly ILogger<ConfigurationService> _logger = IoC.Instance().Get<ILogger<ConfigurationService>>();

    public LicenseServerConfigurationModel GetConfiguration()
    {
        var result = new LicenseServerConfigurationModel();
        result.LicenseServer = LicenseServerSettingsFactory.CreateOfficialLicensingServerConfiguration();
        // Each call decrypts the password on a newly built settings object, so the same object is
        // never decrypted twice.
        result.LicenseServer.Password = _encryption.Decrypt(result.LicenseServer.Password);
        
        return result;
    }
}
