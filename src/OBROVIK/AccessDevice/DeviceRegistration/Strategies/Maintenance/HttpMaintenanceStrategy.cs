/*
 * Turns on maintenance mode through the device's HTTP settings pages. Create picks the Ccrx or Cc
 * subclass, which supplies the form fields. TryEnableMaintenanceMode builds the base URL with the
 * chosen SSL flag and posts the form to each known route in order until one post succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
	internal abstract class HttpMaintenanceStrategy : MaintenanceStrategy
	{
		public static HttpMaintenanceStrategy Create(RegistrationDevice device, bool isCcrx, bool ssl)
		{
			return isCcrx
				? (HttpMaintenanceStrategy) new HttpCcrxMaintenanceStrategy(device, ssl) : new HttpCcMaintenanceStrategy(device, ssl);
		}

		protected HttpMaintenanceStrategy(RegistrationDevice device, bool ssl)
			: base(device, ssl)
		{
		}

		public override bool IsRegistrationSupported()
		{
			return true;
		}

		public override bool TryEnableMaintenanceMode()
		{
			this._logger.Value.LogDebug($"TryEnableMaintenanceMode(): Device:{(object)Device.Id}");
			// Any stops at the first route whose post succeeds, so /adv/set.cgi is tried only
			// after /mngset/tmms/set.cgi fails; false means every route failed.
			bool enabled = this.GetPossibleUrls(DeviceStrategy.GetUrl(this.Device, this._ssl)).Any<string>(new Func<string, bool>(this.TryEnableMaintenanceMode));
			this._logger.Value.LogDebug($"TryEnableMaintenanceMode(): Device:{(object)Device.Id}, result: {enabled}");
			return enabled;
		}

		private bool TryEnableMaintenanceMode(string url)
		{
			// An empty TimeSpan? is passed, so no timeout value is given for this post.
			return CommandCenterHttpClient.TryOkPost(url, (IDictionary<string, string>)this.BuildRequestParameters(), new System.TimeSpan?());
		}

		private IEnumerable<string> GetPossibleUrls(string baseRoute)
		{
			// Example: base route B gives B/mngset/tmms/set.cgi, then B/adv/set.cgi.
			return this.GetPossibleRoutes().Select<string, string>((Func<string, string>)(route => string.Format("{0}{1}", (object)baseRoute, (object)route)));
		}

		private IEnumerable<string> GetPossibleRoutes()
		{
			yield return "/mngset/tmms/set.cgi";
			yield return "/adv/set.cgi";
		}

		protected abstract Dictionary<string, string> BuildRequestParameters();
		private readonly System.Lazy<ILogger<HttpMaintenanceStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpMaintenanceStrategy>>();
	}
}
