/*
 * Maps application categories between the model enum and the SOAP category enum, using one static
 * dictionary for both directions. Model to SOAP throws ArgumentException for a category without an
 * entry, which includes Unknown. SOAP to model returns Unknown for any value not in the map.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    using System;
    using System.Collections.Generic;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
    using Models;

    internal sealed class SoapCategoryConverter
    {
        /// <summary>
        /// Every model category except Unknown has one entry here. Keep the values unique, since
        /// the reverse scan stops at the first key whose value matches.
        /// </summary>
        private static readonly Dictionary<Category, APPLICATION_CATEGORY_TYPE> Map =
            new Dictionary<Category, APPLICATION_CATEGORY_TYPE>
            {
                {
                    Category.Accounting,
                    APPLICATION_CATEGORY_TYPE.ACCOUNTING
                },
                {
                    Category.Capture,
                    APPLICATION_CATEGORY_TYPE.CAPTURE
                },
                {
                    Category.Usability,
                    APPLICATION_CATEGORY_TYPE.USABILITY
                },
                {
                    Category.DeviceManagement,
                    APPLICATION_CATEGORY_TYPE.DEVICE_MANAGEMENT
                },
                {
                    Category.Security,
                    APPLICATION_CATEGORY_TYPE.SECURITY
                },
                {
                    Category.MobileApplication,
                    APPLICATION_CATEGORY_TYPE.MOBILE_APPLICATION
                }
            };

        public APPLICATION_CATEGORY_TYPE Convert(Category category)
        {
            APPLICATION_CATEGORY_TYPE soapResult;

            if (Map.ContainsKey(category))
            {
                soapResult = Map[category];
            }
            else
            {
                throw new ArgumentException("category");
            }

            return soapResult;
        }

        public Category Convert(APPLICATION_CATEGORY_TYPE category)
        {
            Category result = Category.Unknown;

            // ContainsValue and the key scan both walk the six entries linearly. When the value is
            // absent, the loop is skipped and Unknown stays as the result.
            if (Map.ContainsValue(category))
            {
                foreach (var key in Map.Keys)
                {
                    if (Map[key] == category)
                    {
                        result = key;

                        break;
                    }
                }
            }

            return result;
        }
    }
}
