/*
 * Reads, adds and removes license feature activation rows. Each instance fixes its database
 * settings and connection string at construction and uses them to pick the dialect's query text
 * once. Every operation opens its own controller, runs one statement and disposes the controller.
 * Rows are mapped through LicenseConverter, and insert parameters come from DbParamHelper.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.Data.LincenseFeature.Converter;
using OBROVIK.DataAccess.Data.LincenseFeature.Helper;
using OBROVIK.DataAccess.Data.LincenseFeature.Query;
using OBROVIK.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.LincenseFeature
{
    public class LicenseFeatureDataAccess : ILicenseFeatureDataAccess
    {
        #region Private Properties

        /// <summary>
        /// Set only by the private constructor, after _settings, because the dialect is chosen from
        /// those settings.
        /// </summary>
        private QueryProvider _queries;
        private readonly DatabaseSettings _settings;
        private readonly string _connectionString;

        #endregion

        /// <summary>
        /// Lets a caller give explicit settings and a connection string instead of the ones
        /// ConnectionStringProvider supplies.
        /// </summary>
        public static LicenseFeatureDataAccess Create(DatabaseSettings dbSettings, string connectionString) => new(dbSettings, connectionString);

        /// <summary>
        /// The parameterless form takes its settings and connection string from
        /// ConnectionStringProvider and passes them to the private constructor.
        /// </summary>
        public LicenseFeatureDataAccess()
            : this(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString())
        {
        }



        private LicenseFeatureDataAccess(DatabaseSettings dbSettings, string connectionString)
        {
            _connectionString = connectionString;
            _settings = dbSettings;
            _queries = DatabaseFactory.CreateQueryProvider<QueryProvider, MSSQLQueryProvider, FirebirdQueryProvider>(_settings);
        }

        public List<LicenseFeatureActivation> GetAllLicensedFeaturesInfo()
        {
            using (var controller = DatabaseFactory.CreateController(_settings, _connectionString))
            {
                // Returns every activation row. When the table is empty, ReadList yields an empty
                // list.
                return controller.Select(_queries.GetAllLicensedFeaturesInfo, LicenseConverter.List);
            }
        }
        /// <summary>
        /// Get Specific License activation data
        /// </summary>
        public LicenseFeatureActivation GetSpecificLicensedFeatureInfo(string featureName)
        {
            using (var controller = DatabaseFactory.CreateController(_settings, _connectionString))
            {
                // Passes the feature name as a parameter. LicenseConverter.Single keeps the first
                // match, or null when no row matches.
                return controller.Select(_queries.GetSpecificLicensedFeatureInfo, new[]
                {
                    controller.CreateParameter("featureName", featureName)
                }, LicenseConverter.Single);
            }
        }
        /// <summary>
        /// DeActivate Licensed Feature
        /// </summary>
        public bool DeactivateLicensedFeature(string featureName)
        {
            // The controller is created outside the try, so a failure to create it propagates to
            // the caller instead of giving false.
            using (var controller = DatabaseFactory.CreateController(_settings, _connectionString))
            {
                try
                {
                    // The affected-row count is not checked, so deleting a feature with no rows
                    // still reaches the true return. A matching name removes every row with that
                    // name.
                    controller.ExecuteNonQuery(_queries.DeactivateLicensedFeature, new[]
                    {
                        controller.CreateParameter("featureName", featureName)
                    });
                }
                catch (Exception)
                {

                    // Any exception from the delete becomes false, and the exception itself is
                    // dropped.
                    return false;
                }
                
            }

            return true;
        }
        /// <summary>
        /// Activate Feature
        /// </summary>
        public int ActivateFeatures(LicenseFeatureActivation featuresActivation)
        {
            int _result = -1;
            using (var controller = DatabaseFactory.CreateController(_settings, _connectionString))
            {
                var parameters = DbParamHelper.ActivateFeatureParam(controller, featuresActivation.CompanyName, featuresActivation.PIN, featuresActivation.ActivationKey,featuresActivation.FeatureName,featuresActivation.EmailAddress).ToArray();
                // Both dialects return the new license_feature_id as a single scalar, which is
                // cast to int.
                _result = (int)controller.ExecuteScalar(_queries.ActivateLicensedFeature, parameters);
            }

            return _result;
        }
    }
}
