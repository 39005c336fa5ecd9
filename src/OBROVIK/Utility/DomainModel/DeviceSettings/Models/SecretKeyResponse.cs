/*
 * Reports whether a secret key is valid and its expiry timestamp, which is held as an unparsed
 * string.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models
{
	[DataContract]
	public class SecretKeyResponse
	{
		[DataMember(Name = "isValid")]
		public bool IsValid { get; set; }

		[DataMember(Name = "expirationTimestamp")]
		public string ExpirationTimestamp { get; set; }
	}
}
