using System;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Status
{
	/// <summary>
	/// Reads the registration status from the command center's maintenance page: the page sets the
	/// "status" cookie to 1 (registered) or -2 (not registered). The command center RX page is
	/// tried first; when it answers, IsCcrxNew is set. The page paths and the cookie name are our own:
	/// no file shows them.
	/// </summary>
	internal class HttpCheckStatusStrategy : CheckStatusStrategy
	{
		private const string StatusCookieName = "status";

		private readonly Lazy<ILogger<HttpCheckStatusStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpCheckStatusStrategy>>();

		public HttpCheckStatusStrategy(RegistrationDevice device)
			: base(device)
		{
		}

		public bool IsCcrxNew { get; private set; }

		public override RegistrationStatus GetStatus()
		{
			foreach (var useSsl in new[] { true, false })
			{
				var baseUrl = DeviceStrategy.GetUrl(Device, useSsl);
				if (TryGetStatus($"{baseUrl}/mngset/tmms/MngSet_Tmms.htm", out var status))
				{
					IsCcrxNew = true;
					return status;
				}

				if (TryGetStatus($"{baseUrl}/adv/AdvTmms.htm", out status))
				{
					IsCcrxNew = false;
					return status;
				}
			}

			_logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}, no status page answered");
			return RegistrationStatus.Unknown;
		}

		private bool TryGetStatus(string url, out RegistrationStatus status)
		{
			status = RegistrationStatus.Unknown;
			if (!CommandCenterHttpClient.TryOkGet(url, out _))
			{
				return false;
			}

			Cookie cookie = CommandCenterHttpClient.CookieContainer.GetCookies(new Uri(url))[StatusCookieName];
			_logger.Value.LogDebug($"GetStatus(): Device:{Device.Id}, url={url}, status={cookie?.Value}");
			if (cookie?.Value == "1")
			{
				status = RegistrationStatus.Registered;
			}
			else if (cookie?.Value == "-2")
			{
				status = RegistrationStatus.NotRegistered;
			}

			return true;
		}
	}
}
