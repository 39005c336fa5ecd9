using OBROVIK.AccessDevice.DeviceController.Core.Services;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	/// <summary>
	/// This is the interface which defines the methods that can be used to upgrade - through TFTP, 
	/// put a firmware in a repository (http server) which can be retrieved by the device using
	/// the Get(soap) method give as list of ip addresses and firmware file path. 
	/// </summary>
	public interface IFirmwareController
	{

		/// <summary>
		/// Upgrades the given targets with the given firmware.
		/// </summary>
		/// <param name="firmware"></param>
		/// <param name="targets"></param>
		/// <param name="serverAgentInfo"></param>
		/// <returns></returns>
		UpgradeResult Upgrade( Firmware firmware, UpgradeTarget targets,ServerAgentInfo serverAgentInfo);

		/// <summary>
		/// gets the firmware file from the source location.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		Firmware GetFirmware(UpgradeSource source);


		/// <summary>
		/// Event fired to report the progress of the upgrade.
		/// </summary>
		event FirmwareController.ProgressEventHandler ProgressReport;
	}
}
