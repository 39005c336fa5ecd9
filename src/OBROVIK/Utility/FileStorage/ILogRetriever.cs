using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage;

/// <summary>
/// Callers that go through this interface get 10 when they omit lastNLogs, because the default
/// lives here and not on the class.
/// </summary>
public interface ILogRetriever
{
	/// <summary>
	/// 로그파일들을 읽어옵니다.
	/// </summary>
	/// <param name="lastNLogs">기본하는 로그파일의 개수</param>
	/// <returns>
	/// LogFile 리스트 반환
	/// </returns>
	IEnumerable<LogFile> GetLogs(int? lastNLogs = 10);
}
