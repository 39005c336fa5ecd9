/*
 * Base for data-access classes: on construction it reads the connection string and database
 * settings from ConnectionStringProvider and keeps them in protected properties for derived
 * classes to use.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.DbController.Common
{
    public class BaseDataAccess : IBaseDataAccess
    {
        #region Constants

        /// <summary>
        /// SqlKeyViolation
        /// </summary>
        protected const int SqlKeyViolation = 2627;

        /// <summary>
        /// FbKeyViolation
        /// </summary>
        protected const int FbKeyViolation = 335544665;

        #endregion
        
        #region Properties

        private string connectionString;
        private DatabaseSettings settings;

        /// <summary>
        /// ConnectionString
        /// </summary>
        protected string ConnectionString
        {
            get => connectionString;
            set => connectionString = value;
        }
        
        /// <summary>
        /// Settings
        /// </summary>
        protected DatabaseSettings Settings
        {
            get => settings;
            set => settings = value;
        }

        #endregion

        /// <summary>
        /// BaseDataAccess
        /// </summary>
        protected BaseDataAccess()
        {
            // Both values are read once, when the instance is created; afterwards the instance
            // keeps them unless a derived class assigns the protected setters.
            ConnectionString = ConnectionStringProvider.ConnectionString();
            Settings = ConnectionStringProvider.DatabaseSettings();
        }
    }
}
