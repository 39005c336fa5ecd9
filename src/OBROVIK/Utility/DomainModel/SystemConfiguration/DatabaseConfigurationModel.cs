/*
 * Data contract pairing database settings with a connection string, serialized as databaseSettings
 * and connectionString.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
	[DataContract]
	public class DatabaseConfigurationModel
	{
		[DataMember( Name = "databaseSettings" )]
		public DatabaseSettings DatabaseSettings { get; set; }

		[DataMember( Name = "connectionString" )]
		public string ConnectionString { get; set; }
	}
}
