using System.Net;
using OBROVIK.Utility.DomainModel.Auth;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>The stand-in DRS app (stubs/DrsApp) on 127.0.0.1:9600, where conf/appsettings.json points the main service.</summary>
public sealed class StandInDrsApp() : StandInProgram("stubs/DrsApp/bin/Debug/net10.0/DrsApp.dll", "");

[Collection("program")]
public class MainServiceTests(RunningProgram program) : IClassFixture<StandInDrsApp> {
    private const string Main = "/main-service/";

    [Fact]
    public async Task The_main_service_logs_in_to_the_drs_app_and_its_worker_stores_the_firmware_package_it_names() {
        Assert.Contains("\"result\":0", await program.Text(HttpMethod.Post, Main + "login", new LoginRequest { Login = "admin", Password = "admin" }));
        Assert.True((bool)(await program.Get(Main + "configuration/info"))["drsAppConnection"]);

        var taskId = await program.Text(HttpMethod.Post, Main + "firmwares/Standin%20MFP%201000/download");
        string fileId = "";
        for (var i = 0; i < 60 && fileId == ""; i++) {
            await Task.Delay(500);
            fileId = await program.Text(HttpMethod.Get, Main + "firmwares/details/" + taskId);
        }
        var stored = await program.Client.GetByteArrayAsync($"/file-storage-service/{fileId}/files");
        Assert.Equal(await File.ReadAllBytesAsync("stubs/DrsApp/packages/standin-mfp-1000-fw.zip"), stored);
        Assert.Equal(2, (int)(await program.Get(Main + "task/operation-progress?taskId=" + taskId))["taskStatusId"]); // succeeded

        Assert.Equal(HttpStatusCode.BadRequest, (await program.Send(HttpMethod.Get, Main + "task/operation-progress?taskId=0")).StatusCode);
    }
}
