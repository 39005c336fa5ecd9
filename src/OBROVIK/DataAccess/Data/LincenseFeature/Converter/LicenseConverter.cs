/*
 * Turns data reader rows into license objects or feature names. Every public method goes through
 * ReadList, which walks the reader to its end and applies one row converter per row. The caller's
 * controller passes the reader in, so column names here must match the aliases the license queries
 * select.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.Utility.DomainModel.LicenseActivation;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Converter
{
    public class LicenseConverter
    {
        /// <summary>
        /// Calls Read until it returns false, so the reader is used up, and a result with no rows
        /// gives an empty list, never null.
        /// </summary>
        private static List<T> ReadList<T>(IDataReader dataReader, global::System.Func<IDataReader, T> converter)
        {
            var result = new List<T>();
            while (dataReader.Read())
            {
                var actual = converter(dataReader);
                result.Add(actual);
            }
            return result;
        }
        /// <summary>
        /// prepare feature names from reader
        /// </summary>
        internal static List<string> FeatureNames(IDataReader dataReader)
        {
            return ReadList(dataReader, FeatureName);
        }

        private static string FeatureName(IDataReader dataReader)
        {
            // Looks the column up by name on every row, so column order in the query does not
            // matter.
            return dataReader.GetString(dataReader.GetOrdinal("feature_name"));
        }

        internal static List<LicenseFeatureActivation> List(IDataReader dataReader)
        {
            return ReadList(dataReader, ToLicenseFeatureActivation);
        }

        internal static LicenseFeatureActivation Single(IDataReader dataReader)
        {
            // Reads every row and keeps only the first; when there are no rows, FirstOrDefault
            // gives null.
            return ReadList(dataReader, ToLicenseFeatureActivation).FirstOrDefault();
        }

        /// <summary>
        /// Each of the four columns is copied only when it is not DBNull, so a NULL leaves that
        /// property at its default. GetOrdinal needs all four columns to be in the result.
        /// </summary>
        private static LicenseFeatureActivation ToLicenseFeatureActivation(IDataReader dataReader)
        {
            var activation = new LicenseFeatureActivation();
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("company_name")))
            {
                activation.CompanyName = dataReader.GetString(dataReader.GetOrdinal("company_name"));
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("pin_code")))
            {
                activation.PIN = dataReader.GetString(dataReader.GetOrdinal("pin_code"));
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("feature_name")))
            {
                activation.FeatureName = dataReader.GetString(dataReader.GetOrdinal("feature_name"));
            }
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("activation_key")))
            {
                activation.ActivationKey = dataReader.GetString(dataReader.GetOrdinal("activation_key"));
            }
            return activation;
        }
    }
}
