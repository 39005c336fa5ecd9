/*
 * Groups one device address and id with parameter objects for SNMP, TCP, FTP and SOAP, each built
 * from that same address.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	public class UpgradeTarget
	{
		private string address;

		public int Retries { get; set; } = 5;

		public UpgradeTarget(string address, string id)
		{
			this.Id = id;
			this.address = address;
			SnmpParams = new SnmpParams(address);
			TcpParams = new TcpParams(address);
			// FTP parameters start on port 21, the standard FTP control port.
			FtpParams = new FtpParams(address, 21);
			SoapParams = new SoapParams(address);
		}

		public string Address {
			get { return address; }
			// Setting Address pushes the new value into all four parameter objects so they stay in
			// step; a parameter object assigned directly afterwards keeps its own address until
			// Address is set again.
			set {
				this.address = value;
				this.SnmpParams.Address = address;
				this.TcpParams.Address = address;
				this.FtpParams.Address = address;
				this.SoapParams.Address = address;
			}
		}
		public FtpParams FtpParams { get; set; }

		public TcpParams TcpParams { get; set; }

		public SnmpParams SnmpParams { get; set; }

		public SoapParams SoapParams { get; set; }

		public string ModelName { get; set; }

		public string Id { get; set; }
	}
}
