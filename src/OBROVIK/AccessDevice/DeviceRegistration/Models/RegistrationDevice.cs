/*
 * Describes the device being registered: its id, WSDL login and adaptor parameters. It also holds
 * IsCcrx, which the HTTP controller overwrites during construction.
 */
namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
	using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;
	using OBROVIK.Utility.DomainModel.Device;

	public class RegistrationDevice
	{
		public string Id { get; set; }
		public bool IsCcrx { get; set; }
		public RegistrationCredentials WsdlCredentials { get; set; }
		public DeviceAdaptorParams AdaptorParams { get; set; }
	}
}
