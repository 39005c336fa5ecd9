/*
 * Returns the newest log files from the directory resolved for the log base path, capped at a
 * count. Each file's bytes are copied into a MemoryStream alongside its name.
 */
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage;

public class LogRetriever : ILogRetriever
{
	private const string LogBasePath = @"log\obrovik";

	/// <summary>
	/// 로그파일들을 읽어옵니다.
	/// </summary>
	/// <param name="lastNLogs">기본하는 로그파일의 개수</param>
	/// <returns>
	/// LogFile 리스트 반환
	/// </returns>
	public IEnumerable<LogFile> GetLogs(int? lastNLogs)
	{
		string logDirectory = FileStorage.GetDirectoryPath(LogBasePath);

		// Null, zero or negative counts fall back to 10: 3 takes three files, -1 takes ten.
		int lastN = 10;
		if(lastNLogs is > 0)
		{
			lastN = lastNLogs.Value;
		}

		IEnumerable<FileInfo> logsInfo;
		if (lastN > 0)
		{
			logsInfo = new DirectoryInfo(logDirectory).GetFiles()
				.OrderByDescending(x => x.CreationTimeUtc)
				.Take(lastN);
		}
		else
		{
			logsInfo = new DirectoryInfo(logDirectory).GetFiles();
		}

		var logs = new List<LogFile>();
		foreach (var info in logsInfo)
		{
			try
			{
				// Reading the whole file means the returned stream holds no open file handle.
				var logBin = File.ReadAllBytes(info.FullName);

				var log = new LogFile
				{
					Name = info.Name,
					Stream = new MemoryStream(logBin)
				};
				logs.Add(log);
			}
			catch(Exception)
			{
				// A file that throws on read is dropped, and the rest are still returned.
				continue;
			}
		}

		return logs;
	}
}
