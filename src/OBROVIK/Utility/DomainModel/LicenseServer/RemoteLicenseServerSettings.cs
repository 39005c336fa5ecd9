/*
 * Serializable settings for a remote license server: URL, system id, password and force flag. The
 * class also offers a copy method and a text form.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.LicenseActivation;

namespace OBROVIK.Utility.DomainModel.LicenseServer
{
	[DataContract]
	public sealed class RemoteLicenseServerSettings
	{
		[DataMember(Name = "url")]
		public string Url { get; set; }

		[DataMember(Name = "systemId")]
		public string SystemId { get; set; }

		[DataMember(Name = "password")]
		public string Password { get; set; }

		[DataMember(Name = "forceFlag")]
		public string ForceFlag { get; set; }

		/// <summary>
		/// MemberwiseClone makes a shallow copy. All four members are immutable strings, so setting
		/// a property on the copy leaves the original unchanged.
		/// </summary>
		public RemoteLicenseServerSettings Clone()
		{
			var obj = this.MemberwiseClone();

			return obj as RemoteLicenseServerSettings;
		}

		/// <returns>a <see cref="System.String"/> that represents the current</returns>
		public override string ToString()
		{
			// The password is not part of the returned text.
			return $"Url {this.Url}, SystemId {this.SystemId} ForceFlag {this.ForceFlag}";
		}
	}
}
