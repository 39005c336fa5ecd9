using Microsoft.Extensions.Logging;
using System;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Helpers;

namespace OBROVIK.Service.SystemConfiguration.Services
{
	/// <summary>
	/// Saves and reads the portal base address under the DordalixUrlGenerator key; the device link
	/// template comes from DordalixUrlGenerator, not from this service.
	/// </summary>
	public class DORDALIXDevicePropertiesService : IKFSDevicePropertiesService
	{
		private ISystemConfigurationDataAccess configurationDataAccess;
		private ILogger<DORDALIXDevicePropertiesService> logger;

		public DORDALIXDevicePropertiesService(ISystemConfigurationDataAccess dataAccess, ILogger<DORDALIXDevicePropertiesService> logger)
		{
			configurationDataAccess = dataAccess;
			this.logger = logger;
		}

		public void SetOrUpdateDevicePropertiesUrl(string url)
		{
			// Empty or whitespace input fails here, before parsing, as ArgumentNullException.
			if (string.IsNullOrWhiteSpace(url))
				throw new ArgumentNullException(nameof(url));

			//check if url is http[s] without trailing path (hostname or only • /  )
			if (!Uri.TryCreate(url, UriKind.Absolute, out var siteUri)
			    || !siteUri.IsAbsoluteUri
			    || (siteUri.Scheme != (Uri.UriSchemeHttp) && siteUri.Scheme != (Uri.UriSchemeHttps))
			    || siteUri.PathAndQuery!="/")
				throw new ArgumentException("Dordalix url invalid (expected http/s url without path)");

			// The original string is stored, not siteUri, so a given trailing slash stays as
			// typed.
			configurationDataAccess.SetValue(DordalixUrlGenerator.UrlKey, url);
		}

		public string GetDevicePropertiesUrlTemplate()
		{
			return DordalixUrlGenerator.GetDevicePropertiesUrlTemplate();
		}

		/// <summary>
		/// Returns whatever was last stored under the key.
		/// </summary>
		public string GetSiteUrl()
		{
			return configurationDataAccess.GetValue(DordalixUrlGenerator.UrlKey);
		}
	}
}
