using System.IO;

namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// A file stored in Amazon S3.
/// </summary>
public sealed class FileEntry
{
	/// <summary>
	/// File Permissions
	/// </summary>
	public FilePermissions Permissions { get; set; }

	/// <summary>
	/// File Storage options
	/// </summary>
	public FileStorageOptions StorageOptions { get; set; }

	/// <summary>
	/// The file contents as stream
	/// </summary>
	public Stream FileStream { get; set; }

	/// <summary>
	/// Type of file
	/// </summary>
	public FileType FileType { get; set; }

	/// <summary>
	/// 유일 파일 ID (stGUID_ID_확장자)
	/// </summary>
	public string UniqueFileId { get; set; }

	/// <summary>
	/// 표시용 파일ID
	/// </summary>
	public string FriendlyFileName { get; set; }
}
