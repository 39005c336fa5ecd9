namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// Identifies the options for the file stored in Amazon S3.
/// </summary>
public sealed class FileStorageOptions
{
	/// <summary>
	/// Default options for the file.
	/// </summary>
	public static FileStorageOptions Default => new();
}
