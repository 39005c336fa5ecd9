/*
 * Data contract adGroups holding three group names, serialized under role-style member names such
 * as adminRole and readOnlyRole.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
	[DataContract( Name = "adGroups" )]
	public class AdGroupsSettings
	{
		[DataMember( Name = "adminRole" )]
		public string AdminGroup { get; set; }

		[DataMember( Name = "userRole" )]
		public string UserGroup { get; set; }

		[DataMember( Name = "readOnlyRole" )]
		public string ReadonlyGroup { get; set; }
	}

}
