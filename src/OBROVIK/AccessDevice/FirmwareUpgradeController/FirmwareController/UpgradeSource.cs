/*
 * Bundles a location string with an optional username and password, all read-only; the credentials
 * stay null unless the three-argument constructor is used.
 */
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	public class UpgradeSource
	{
		public UpgradeSource(string location)
		{
			Location = location;
		}

		public UpgradeSource(string location, string username, string password) : this(location)
		{
			Username = username;
			Password = password;
		}

		public string Location { get; }

		public string Username { get; }

		public string Password { get; }
	}
}
