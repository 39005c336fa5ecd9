/*
 * Builds the five named parameters for the license activation insert. Their names match the
 * @-placeholders in both the MS SQL and Firebird activation text.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Helper
{
    public class DbParamHelper
    {
        /// <summary>
        /// The arguments are plain strings, so the caller chooses which LicenseFeatureActivation
        /// property goes to each column.
        /// </summary>
        internal static List<IDbDataParameter> ActivateFeatureParam(IDbController controller, string companyName, string pinCode, string activationKey,string featureName,string emailAddress)
        {
            return new List<IDbDataParameter>
            {
                controller.CreateParameter("companyName", companyName),
                controller.CreateParameter("pinCode", pinCode),
                controller.CreateParameter("activationKey", activationKey),
                controller.CreateParameter("featureName", featureName),
                controller.CreateParameter("emailAddress", emailAddress)
            };
        }
    }
}
