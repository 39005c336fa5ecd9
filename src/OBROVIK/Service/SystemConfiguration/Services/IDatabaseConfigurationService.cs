using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    public interface IDatabaseConfigurationService
    {
        /// <summary>
        /// Passwords are left out unless getPassword is true.
        /// </summary>
        DatabaseSettings GetConfiguration(bool getPassword = false);

        void SetConfiguration(DatabaseSettings databaseSettings);

        Task InitiateUpdate(DatabaseSettings request);

        Task<ConnectionTestResult> TestConnection(DatabaseSettings databaseSettings);

        /// <summary>
        /// The activator treats a null result, or any status other than Succeeded, as no
        /// database.
        /// </summary>
        ConnectionTestResult IsDatabaseConnected();
    }
}
