/*
 * Stores a small CSV using the FileStorage class directly in the test process, then reads it back
 * over HTTP from the running program's file storage service, so that service must see what the
 * test process wrote. A random, never-stored GUID is expected to answer 500 rather than 404.
 */
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using OBROVIK.DataAccess.Data.FileStorage;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using Xunit;

namespace OBROVIK.Tests;

[Collection("program")]
public class FileStorageTests(RunningProgram program) {
    [Fact]
    public async Task A_stored_file_is_returned_by_its_unique_id_and_an_unknown_id_is_answered_with_500() {
        await program.LogInAsAdmin();
        var content = "device,pages\n127.0.0.1,42\n"u8.ToArray();
        var storage = new FileStorage(NullLogger<IFileStorage>.Instance, new FileStorageDataAccess(), new HttpContextAccessor());
        var stored = await storage.StoreFile(new FileDescriptor { FileStream = new MemoryStream(content), FileType = FileType.ApplicationReport, FriendlyFileName = "report.csv" });

        // The bytes are compared exactly, so the service must return the stored content unchanged.
        var answer = await program.Send(HttpMethod.Get, $"/file-storage-service/{stored.UniqueFileIdentifier}/files");
        Assert.Equal(content, await answer.Content.ReadAsByteArrayAsync());
        Assert.Equal(HttpStatusCode.InternalServerError, (await program.Send(HttpMethod.Get, $"/file-storage-service/{Guid.NewGuid()}/files")).StatusCode);
    }
}
