using System.IO;

namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// 딘 아마존 에스 쓰리 서비스상에 파일을 저장하기 위한 정보
/// </summary>
public sealed class FileDescriptor
{
	/// <summary>
	/// 사용자에게 출력되는 파일명
	/// </summary>
	public string FriendlyFileName { get; set; }

	/// <summary>
	/// 스트림
	/// </summary>
	public Stream FileStream { get; set; }

	/// <summary>
	/// 파일 유형
	/// </summary>
	public FileType FileType { get; set; }
}
