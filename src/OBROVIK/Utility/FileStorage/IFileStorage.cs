using System.Collections.Generic;
using System.Threading.Tasks;

using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage;

/// <summary>
/// Represents a cloud file storage service.
/// </summary>
public interface IFileStorage
{
	/// <summary>
	/// 딘 아마존 에스 쓰리 서비스상에 파일을 저장합니다.
	/// </summary>
	/// <param name="fileDescriptor">복사할 리소스의 정보</param>
	/// <returns>
	/// 파일의 정보가 포함된 파일 서술자
	/// </returns>
	Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor);

	/// <summary>
	/// Same as the five-argument overload, but without storage options or permissions. When
	/// hasUniqueFileId is true the id holds only the file id, otherwise the filename-based form.
	/// commonFileId extends the save path for firmware packages, since that path differs per
	/// service type. Unlike that overload, the flag here cannot be null.
	/// </summary>
	Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, bool hasUniqueFileId, string commonFileId);

	/// <summary>
	/// 딘 아마존 에스 쓰리 서비스상에 파일을 저장합니다.
	/// </summary>
	/// <param name="fileDescriptor">복사할 리소스의 정보</param>
	/// <param name="storageOptions">The default storage options using which file should be stored</param>
	/// <returns>
	/// 파일의 정보가 포함된 파일 서술자
	/// </returns>
	Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, FileStorageOptions storageOptions);

	/// <summary>
	/// 딘 아마존 에스 쓰리 서비스상에 파일을 저장합니다.
	/// </summary>
	/// <param name="fileDescriptor">복사할 리소스의 정보</param>
	/// <param name="storageOptions">The default storage options using which file should be stored</param>
	/// <param name="filePermissions">파일의 권한</param>
	/// <param name="hasUniqueFileId">if it has set true, file id has only file id. If not, file id has filename(stGUID_ID_확장자) format file id</param>
	/// <param name="commonFileId">if file type is <paramref cref="FileType.FirmwarePackage">Firmware Package</paramref>, The save path is differentiate each service type, so it need extra parameter</param>
	/// <returns>
	/// 파일의 정보가 포함된 파일 서술자
	/// </returns>
	Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, FileStorageOptions storageOptions, FilePermissions filePermissions, bool? hasUniqueFileId, string commonFileId);

	/// <summary>
	/// 딘 아마존 에스 쓰리 서비스상에서 파일을 가져옵니다.
	/// </summary>
	/// <param name="uniqueFileId">아마존 에스 쓰리 서비스상의 고유파일ID</param>
	/// <returns>에스 쓰리 서비스상의 파일 정보</returns>
	Task<FileEntry> RetrieveFile(string uniqueFileId);

	/// <summary>
	/// 딘 아마존 에스 쓰리 서비스상의 파일을 삭제합니다.
	/// </summary>
	/// <param name="uniqueFileId">아마존 에스 쓰리 서비스상의 고유파일ID</param>
	/// <returns>파일 삭제의 성공여부</returns>
	Task<bool> DeleteFile(string uniqueFileId);

	/// <summary>
	/// 전체 파일을 조회합니다.
	/// </summary>
	Task<IEnumerable<FileEntryInfo>> EnumerateFiles();

	/// <summary>
	/// 특정 파일타입에 속하는 파일을 조회합니다.
	/// </summary>
	Task<IEnumerable<FileEntryInfo>> EnumerateFiles(FileType fileType);

	/// <summary>
	/// Retrieves the local file path for a stored file.
	/// For local storage, this returns the actual file path.
	/// For cloud storage, this may return a cached local path or null.
	/// </summary>
	/// <param name="uniqueFileId">The unique file identifier</param>
	/// <returns>The local file path or null if not available locally</returns>
	Task<string> RetrieveFilePath(string uniqueFileId);
}
