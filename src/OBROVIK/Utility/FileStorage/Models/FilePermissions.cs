namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// Identifies the permissions of the file stored in Amazon S3.
/// </summary>
public sealed class FilePermissions
{
	/// <summary>
	/// Default permissions for the file. Access given to owner only.
	/// </summary>
	public static FilePermissions Default => new();
}
