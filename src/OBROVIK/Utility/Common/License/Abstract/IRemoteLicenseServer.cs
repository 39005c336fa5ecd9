 using OBROVIK.Utility.DomainModel.LicenseServer;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.License.Abstract
{
    /// <summary>
    /// Client contract for the remote license server, covering key issue and release data lookup.
    /// </summary>
    public interface IRemoteLicenseServer
    {
        /// <summary>
        /// Issue a license key using the license server
        /// </summary>
        /// <param name="serialNumber">Serial number related to product as string</param>
        /// <param name="productId">Product id</param>
        /// <returns>A license information model</returns>
        LicenseInformationModel IssueLicenseKey(string serialNumber, string productId);

        /// <summary>
        /// Get product information from an string
        /// </summary>
        /// <param name="productId">Product id</param>
        /// <returns>A release information model</returns>
        GetInformationModel GetProductInformation(string productId);

        /// <summary>
        /// Get products information from an string array
        /// </summary>
        /// <param name="productIds">Products id</param>
        /// <returns>A collection of release information model</returns>
        IEnumerable<GetInformationModel> GetProductInformation(IEnumerable<string> productIds);
    }
}
