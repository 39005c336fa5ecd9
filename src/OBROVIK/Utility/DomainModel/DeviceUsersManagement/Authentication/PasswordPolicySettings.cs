/*
 * Password policy options. Each switch is a nullable flag, so an absent value stays null and is
 * distinct from false. The numeric limits are nullable as well.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
	[DataContract(Name = "passwordPolicySettings")]
	public class PasswordPolicySettings
	{
		[DataMember(Name = "usePasswordPolicy")]
		public bool? UsePasswordPolicy { get; set; }

		[DataMember(Name = "useMaximumPasswordAge")]
		public bool? UseMaximumPasswordAge { get; set; }

		/// <summary>
		/// The Range check applies only where DataAnnotations validation runs, such as MVC model
		/// validation. A null value passes, and 0 or 181 fails.
		/// </summary>
		[DataMember(Name = "maximumPasswordAge")]
		[Range(1, 180)]
		public int? MaximumPasswordAge { get; set; }

		[DataMember(Name = "useMinimumPasswordLength")]
		public bool? UseMinimumPasswordLength { get; set; }

		/// <summary>
		/// Same rule as above, with accepted lengths from 1 to 64 inclusive.
		/// </summary>
		[DataMember(Name = "minimumPasswordLength")]
		[Range(1, 64)]
		public int? MinimumPasswordLength { get; set; }

		[DataMember(Name = "noMoreTwoIdenticalCharaters")]
		public bool? NoMoreTwoIdenticalCharaters { get; set; }

		[DataMember(Name = "atLeastOneUppercase")]
		public bool? AtLeastOneUppercase { get; set; }

		[DataMember(Name = "atLeastOneLowercase")]
		public bool? AtLeastOneLowercase { get; set; }

		[DataMember(Name = "atLeastOneNumber")]
		public bool? AtLeastOneNumber { get; set; }

		[DataMember(Name = "atLeastOneSymbol")]
		public bool? AtLeastOneSymbol { get; set; }
	}	
}
