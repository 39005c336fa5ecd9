/*
 * Runs a firmware update on a device over SOAP. Construction logs in through
 * SoapAuthenticationAuthorizationCommunicator and gives the returned token to a firmware update
 * service proxy, so a login failure surfaces as an exception from the constructor.
 * SendUpdateRequest builds a start_firmware_update request from host, port, path and master file
 * name, and returns the device's id and result code. CheckDownloadStatus then queries progress by
 * that id. Both request methods catch service errors and report INTERNAL_ERROR instead of
 * throwing, and Logout ends the session opened at construction.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using OBROVIK.Utility.Ioc;
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
	/// <summary>
	/// Representation of SOAP Firmware Update communicator
	/// </summary>
	public sealed class SoapFirmwareUpdateCommunicator
	{
		private readonly IFirmwareUpdateService _firmwareUpdateService;
		private readonly SoapAuthenticationAuthorizationCommunicator _authenticationService;
		private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> lazyLogger = IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

		public ILogger<SoapAuthenticationAuthorizationCommunicator> Log
		{
			get
			{
				return this.lazyLogger.Value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="soapParams">SOAP Params</param>
		public SoapFirmwareUpdateCommunicator(SoapParams soapParams)
		{
			// Login has to finish before the token is copied, because UserToken is set only by a
			// successful LoginSystem. If login throws, no firmware proxy is created.
			_authenticationService = new SoapAuthenticationAuthorizationCommunicator(soapParams);
			_authenticationService.LoginSystem();
			_firmwareUpdateService = CreateFirmwareUpdateService(soapParams);
			_firmwareUpdateService.UserToken = _authenticationService.UserToken;
		}

		private static IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams)
		{
			IFirmwareUpdateService service = new FirmwareUpdateService();
			// Replaces the same default local base address as the authentication proxy, so both
			// services reach the same device URI.
			service.Url = service.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
			service.Timeout = soapParams.SoapTimeout;
			return service;
		}

		/// <summary>
		/// Send start_firmware_update to device.
		/// </summary>
		/// <param name="firmwareUpgradeParams">Firmware update parameters</param>
		/// <returns>Return result of request</returns>
		public FirmwareUpdateResult SendUpdateRequest(SoapFirmwareUpdateParams firmwareUpgradeParams)
		{
			Log.LogDebug($"SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Started");

			// If the call returns null or no id, this object is returned as newly constructed,
			// with neither Id nor Result taken from the response.
			FirmwareUpdateResult acceptStatus = new FirmwareUpdateResult();
			// Built outside the try, so a null parameter object raises a NullReferenceException to
			// the caller instead of becoming INTERNAL_ERROR.
			var firmwareUpdateRequest = GetFirmwareUpdateRequest(firmwareUpgradeParams);
			try
			{
				var response = _firmwareUpdateService.start_firmware_update(firmwareUpdateRequest);

				if (response != null && response.idSpecified)
				{
					acceptStatus.Id = response.id;
					acceptStatus.Result = response.result;
				}
			}
			catch (Exception ex)
			{
				Log.LogError($"SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Exception caught: {ex}");
				acceptStatus.Result = RESULT_CODE_TYPE.INTERNAL_ERROR;
			}

			Log.LogDebug($"SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Finished");
			return acceptStatus;
		}

		/// <summary>
		/// Checks download status
		/// </summary>
		/// <param name="id">ID from update request</param>
		/// <returns>Return download status</returns>
		public DownloadStatusResult CheckDownloadStatus(int id)
		{
			Log.LogDebug($"SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Started");
			// A null response leaves Result and Status as newly constructed; only a thrown
			// exception sets INTERNAL_ERROR.
			DownloadStatusResult downloadStatus = new DownloadStatusResult();
			var request = new get_download_statusRequest
			{
				id = id
			};

			try
			{
				var response = _firmwareUpdateService.get_download_status(request);

				if (response != null)
				{
					downloadStatus.Result = response.result;
					downloadStatus.Status = response.status;
				}
			}
			catch (Exception ex)
			{
				Log.LogError($"SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Exception caught: {ex}");
				downloadStatus.Result = RESULT_CODE_TYPE.INTERNAL_ERROR;
			}

			Log.LogDebug($"SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Finished");
			return downloadStatus;
		}

		private static start_firmware_updateRequest GetFirmwareUpdateRequest(SoapFirmwareUpdateParams firmwareUpgradeParams)
		{
			// host_information is always sent, even when host name and both addresses are empty.
			// Each of those three fields is filled only when its string is non-empty, so any mix
			// of them may be sent.
			var comSetting = new start_firmware_updateRequest
			{
				host_information = new HOST_INFORMATION_ENTRY()
			};

			if (!string.IsNullOrEmpty(firmwareUpgradeParams.HostName))
			{
				comSetting.host_information.host_name = firmwareUpgradeParams.HostName;
			}

			if (!string.IsNullOrEmpty(firmwareUpgradeParams.Ipv4Address))
			{
				comSetting.host_information.ipv4_address = new IPV4_ADDRESS_TYPE();
				comSetting.host_information.ipv4_address.Value = firmwareUpgradeParams.Ipv4Address;
			}

			if (!string.IsNullOrEmpty(firmwareUpgradeParams.Ipv6Address))
			{
				comSetting.host_information.ipv6_address = new IPV6_ADDRESS_TYPE();
				comSetting.host_information.ipv6_address.Value = firmwareUpgradeParams.Ipv6Address;
			}

			// Port, path and master file name are copied as given, with no emptiness check.
			comSetting.port_number = firmwareUpgradeParams.PortNumber;
			comSetting.path = firmwareUpgradeParams.Path;
			comSetting.master_file_name = firmwareUpgradeParams.MasterFileName;
			return comSetting;
		}

		/// <summary>
		/// Logout from device web service
		/// </summary>
		public void Logout()
		{
			// Errors during logout are logged inside LogoutSystem and not rethrown, so Logout does
			// not fail the caller.
			_authenticationService?.LogoutSystem(_authenticationService.UserToken);
		}
	}
}
