/*
 * Generic import request that names an uploaded file by its id. It carries an int-keyed mapping to
 * T and a flag for whether the file starts with a header row.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
	[DataContract(Name = "importRequest")]
	public class ImportRequest<T>
	{
		[DataMember(Name = "fileId")]
		public string FileId { get; set; }

		[DataMember(Name = "mapping")]
		public IDictionary<int, T> Mapping { get; set; }

		[DataMember(Name = "isFileContainsHeader")]
		public bool IsFileContainsHeader { get; set; }
	}
}
