/*
 * Generic response to a file upload. It carries sample rows as string lists, an int-keyed map to T
 * and a file id, which match the shape of ImportRequest.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
	[DataContract(Name = "uploadFileResponse")]
	public class UploadFileResponse<T>
	{
		[DataMember(Name = "examples")]
		public IEnumerable<List<string>> Examples { get; set; }

		[DataMember(Name = "map")]
		public IDictionary<int, T> Map { get; set; }

		[DataMember(Name = "fileId")]
		public string FileId { get; set; }
	}
}
