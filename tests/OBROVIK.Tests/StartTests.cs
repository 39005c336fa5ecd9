/*
 * Starts the program as a separate dotnet process and checks it over plain HTTP: the master on
 * port 9595 and the replica on 9597. StartProgram, also used by the firmware upgrade test, waits
 * until both hosts answer check-alive, and each test ends by posting shutdown. The first test
 * walks the licence gate, the API documents and login. The second checks that restart brings both
 * hosts back and that shutdown stops them.
 */
using System.Diagnostics;
using System.Net;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// Runs the program as the README starts it (the master from the repository root), and calls it over HTTP.
/// </summary>
public class StartTests {
    /// <summary>
    /// One client serves every call; its 10-second timeout bounds each single probe in WaitAlive.
    /// </summary>
    private static readonly HttpClient Client = new() { Timeout = TimeSpan.FromSeconds(10) };
    private const string Master = "http://127.0.0.1:9595";
    private const string Replica = "http://127.0.0.1:9597";

    [Fact]
    public async Task Master_and_replica_start_register_their_services_and_the_gate_guards_the_api() {
        using var master = await StartProgram();
        try {
            // Only the launcher process is started here, yet the replica on 9597 must answer too.
            Assert.Equal(HttpStatusCode.OK, (await Client.GetAsync(Replica + "/service-registry/check-alive")).StatusCode);
            var services = await Client.GetStringAsync(Master + "/service-registry/services");
            Assert.Contains("authentication-service", services);
            Assert.Contains("system-configuration-service", services);

            await Client.PostAsync(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=false", new StringContent("")); // other tests accept it
            var docs = await Client.GetAsync(Master + "/apidocs/v1.0/ndmapi.json");
            // With the agreement withdrawn, the API document is refused with 403 and a cookie
            // named eula_redirect_call is set.
            Assert.Equal(HttpStatusCode.Forbidden, docs.StatusCode);
            Assert.True(docs.Headers.TryGetValues("Set-Cookie", out var cookies) && cookies.Any(c => c.StartsWith("eula_redirect_call=")));

            var accept = await Client.PostAsync(Master + "/system-configuration-service/set-license-agreement?isEndUserAgreed=true", new StringContent(""));
            Assert.Equal(HttpStatusCode.OK, accept.StatusCode);
            foreach (var host in new[] { Master, Replica }) // the replica reads the agreement from the same database
            foreach (var version in new[] { "v0.8", "v0.9", "v1.0", "v1.1" }) { // the versions Startup declares
                var document = await Client.GetAsync(host + "/apidocs/" + version + "/ndmapi.json");
                Assert.True(document.StatusCode == HttpStatusCode.OK, host + " " + version + " answered " + document.StatusCode);
            }
            Assert.Contains("/system-configuration-service/", await Client.GetStringAsync(Master + "/apidocs/v1.0/ndmapi.json"));
            // Once the gate is open, a protected route called without a session answers 401.
            Assert.Equal(HttpStatusCode.Unauthorized, (await Client.GetAsync(Master + "/system-configuration-service/smtp-server-settings")).StatusCode);

            var login = await Client.PostAsync(Master + "/authentication-service/login", new StringContent("{\"login\":\"admin\",\"password\":\"admin\"}", System.Text.Encoding.UTF8, "application/json"));
            Assert.Contains("\"result\":0", await login.Content.ReadAsStringAsync());
            var session = new HttpRequestMessage(HttpMethod.Get, Master + "/authentication-service/user-information");
            // The shared client has no cookie container, so the session cookies are copied by
            // hand, keeping only the name=value part before the first ";" of each Set-Cookie
            // header.
            session.Headers.Add("Cookie", string.Join("; ", login.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0])));
            Assert.Contains("\"login\":\"admin\"", await (await Client.SendAsync(session)).Content.ReadAsStringAsync());
        } finally {
            await Client.PostAsync(Master + "/service-registry/shutdown", new StringContent(""));
            master.WaitForExit(20000);
        }
    }

    [Fact]
    public async Task Restart_starts_the_master_again_and_shutdown_ends_every_process() {
        using var master = await StartProgram();

        Assert.Equal(HttpStatusCode.OK, (await Client.PostAsync(Master + "/service-registry/restart", new StringContent(""))).StatusCode);
        // Restart must end the process started here within 20 seconds. Both hosts then answer
        // again from processes this test did not start.
        Assert.True(master.WaitForExit(20000));
        await WaitAlive(Master);
        await WaitAlive(Replica);

        Assert.Equal(HttpStatusCode.OK, (await Client.PostAsync(Master + "/service-registry/shutdown", new StringContent(""))).StatusCode);
        // Five seconds are allowed for the processes to stop. After that, both check-alive calls
        // must fail with an HttpRequestException instead of returning any status.
        await Task.Delay(5000);
        await Assert.ThrowsAnyAsync<HttpRequestException>(() => Client.GetAsync(Master + "/service-registry/check-alive"));
        await Assert.ThrowsAnyAsync<HttpRequestException>(() => Client.GetAsync(Replica + "/service-registry/check-alive"));
    }

    internal static async Task<Process> StartProgram() {
        _ = TestHost.Database;
        // The launcher's path comes from the referenced Program type's assembly, and it runs in
        // the test's current directory. With UseShellExecute false, dotnet is started directly.
        var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{typeof(OBROVIK.Main.Launcher.Program).Assembly.Location}\"") {
            WorkingDirectory = Directory.GetCurrentDirectory(),
            UseShellExecute = false,
        })!;
        await WaitAlive(Master);
        await WaitAlive(Replica);
        return process;
    }

    /// <summary>
    /// Probes check-alive every 500 ms, up to 120 times. Connection failures while the host starts
    /// are swallowed, and non-success statuses are retried as well. A host that never answers with
    /// success fails the caller with a TimeoutException.
    /// </summary>
    private static async Task WaitAlive(string host) {
        for (var i = 0; i < 120; i++) {
            try {
                if ((await Client.GetAsync(host + "/service-registry/check-alive")).IsSuccessStatusCode) {
                    return;
                }
            } catch (HttpRequestException) {
            }
            await Task.Delay(500);
        }
        throw new TimeoutException(host + " did not start");
    }
}
