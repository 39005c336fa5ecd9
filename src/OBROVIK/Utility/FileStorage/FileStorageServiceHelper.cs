/*
 * Static shortcuts over an IFileStorage taken from the IoC container. One path reads a stored file
 * fully into a byte array. The others wrap a stream, or an uploaded form file, in a FileDescriptor
 * and return only the unique identifier the storage assigns.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage;

public static class FileStorageServiceHelper
{
	/// <summary>
	/// Shared by all calls; the storage is resolved when Value is first read, not when the class
	/// loads.
	/// </summary>
	private static readonly Lazy<IFileStorage> FileStorage = Ioc.IoC.Instance().GetLazy<IFileStorage>();

	public static async Task<byte[]> ReadBinaryAsync(string packageId)
	{
		var file = await FileStorage.Value.RetrieveFile(packageId);
		using MemoryStream memoryStream = new();
		// Copies synchronously, and the whole file ends up in memory.
		file.FileStream.CopyTo(memoryStream);
		return memoryStream.ToArray();
	}

	public static async Task<string> SaveAsync(Stream stream, string fileName, FileType fileType)
	{
		var fileDescriptor = new FileDescriptor
		{
			FriendlyFileName = fileName,
			FileStream = stream,
			FileType = fileType
		};

		var uniqueFileId = await FileStorage.Value.StoreFile(fileDescriptor);
		return uniqueFileId.UniqueFileIdentifier;
	}

	public static async Task<string> SaveAsync(Stream stream, string fileName, FileType fileType, bool hasUniqueFileId, string commonFileId)
	{
		var fileDescriptor = new FileDescriptor
		{
			FriendlyFileName = fileName,
			FileStream = stream,
			FileType = fileType
		};

		// Both extra arguments go to the storage unchanged.
		var uniqueFileId = await FileStorage.Value.StoreFile(fileDescriptor, hasUniqueFileId, commonFileId);
		return uniqueFileId.UniqueFileIdentifier;
	}

	public static async Task<string> SaveAsync(IFormFile file, FileType fileType)
	{
		// Uses the uploaded file's own name as the friendly name.
		return await SaveAsync(file.OpenReadStream(), file.FileName, fileType);
	}
}
