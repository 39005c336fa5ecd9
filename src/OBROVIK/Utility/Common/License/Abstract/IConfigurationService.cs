 /*
  * Contract that supplies the license server configuration model through one parameterless call.
  */
 using OBROVIK.Utility.DomainModel.LicenseServer;

namespace OBROVIK.Utility.Common.License.Abstract
{
    public interface IConfigurationService
    {
        LicenseServerConfigurationModel GetConfiguration();
    }
}
