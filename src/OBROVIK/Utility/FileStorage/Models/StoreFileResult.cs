namespace OBROVIK.Utility.FileStorage.Models;

/// <summary>
/// 딘 아마존 에스 쓰리 서비스상에 파일을 저장후 파일의 정보
/// </summary>
public sealed class StoreFileResult
{
	/// <summary>
	/// 유일 파일 ID (stGUID_ID_확장자)
	/// </summary>
	public string UniqueFileIdentifier { get; set; }

	/// <summary>
	/// 표시용 파일ID
	/// </summary>
	public string FriendlyFileName { get; set; }
}
