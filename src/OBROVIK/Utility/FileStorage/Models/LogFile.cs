using System.IO;

namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// In GetLogs, Stream is a MemoryStream over the file's bytes, starting at the beginning.
/// </summary>
public class LogFile
{
	/// <summary>
	/// 로그 파일의 이름
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 로그 내용
	/// </summary>
	public Stream Stream { get; set; }
}
