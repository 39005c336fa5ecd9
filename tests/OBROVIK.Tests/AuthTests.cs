using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// The program as the README starts it, beside a real SMTP server (aiosmtpd from Debian's python3-aiosmtpd) on
/// 127.0.0.1:1025 that keeps each message in a Maildir the tests read; the SMTP settings point at it.
/// </summary>
public sealed class RunningProgram : IAsyncLifetime {
    /// <summary>
    /// Each fixture gets its own Maildir under the temp directory, so Mails() never counts a
    /// message from an earlier run.
    /// </summary>
    private readonly string _maildir = Path.Combine(Path.GetTempPath(), "obrovik-mail-" + Guid.NewGuid().ToString("N"));
    private Process _smtp;
    /// <summary>
    /// The cookie container keeps the session cookie from the login, so every test in the
    /// collection uses the one session of this client.
    /// </summary>
    public readonly HttpClient Client = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:9595"), Timeout = TimeSpan.FromSeconds(30) };

    public async Task InitializeAsync() {
        // The SMTP server is started before the program, which gives it the program's whole
        // start-up time to begin listening before any mail is sent.
        _smtp = Process.Start("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:1025 -c aiosmtpd.handlers.Mailbox {_maildir}");
        (await StartTests.StartProgram()).Dispose();
        // The agreement is given here and withdrawn in DisposeAsync, since the start test expects
        // it not given.
        await Send(HttpMethod.Post, "/system-configuration-service/set-license-agreement?isEndUserAgreed=true");
        await LogInAsAdmin();
        await Send(HttpMethod.Post, "/system-configuration-service/smtp-server-settings", Smtp(1025));
        // The administrator's notices asserted in AuthTests are sent to this address.
        await Send(HttpMethod.Put, "/authentication-service/change-email", new ChangeEmailRequest { Login = "admin", Email = "admin@example.test" });
    }

    public async Task DisposeAsync() {
        new SystemSecurityService().SetLoginControlSettings(LoginControlSettings.GetDefaulSettings()); // as the start test expects them
        await Send(HttpMethod.Post, "/system-configuration-service/set-license-agreement?isEndUserAgreed=false");
        await Send(HttpMethod.Post, "/service-registry/shutdown");
        _smtp.Kill();
        // Shutdown is only requested and the program is not waited for. The delay gives it time to
        // exit before another test starts the program on port 9595.
        await Task.Delay(5000);
    }

    /// <summary>
    /// Authentication and security are off to match the plain aiosmtpd server started above.
    /// </summary>
    public static SmtpServerSettings Smtp(int port) => new() {
        Address = "127.0.0.1", Port = port, Timeout = 10000, AuthenticationProtocol = SmtpAuthenticationProtocol.Off,
        SmtpSecurity = SmtpSecurity.Off, SenderName = "OBROVIK", SenderAddress = "obrovik@example.test", Signature = "",
    };

    /// <summary>Local callers log in without a check while the login control does not require it (its default).</summary>
    public async Task LogInAsAdmin() {
        // Going back to the defaults first undoes a login control that an earlier test left
        // requiring local login, so "admin"/"admin" is accepted without a check.
        new SystemSecurityService().SetLoginControlSettings(LoginControlSettings.GetDefaulSettings());
        // Result 0 is a successful log in. The tests below read 1 as failed and 2 as locked.
        Assert.Contains("\"result\":0", await LogIn("admin", "admin"));
    }

    public async Task<string> LogIn(string login, string password) =>
        await (await Send(HttpMethod.Post, "/authentication-service/login", new LoginRequest { Login = login, Password = password })).Content.ReadAsStringAsync();

    /// <summary>
    /// A body is always sent. With no body, JsonConvert serializes null as the text "null".
    /// </summary>
    public Task<HttpResponseMessage> Send(HttpMethod method, string path, object body = null) =>
        Client.SendAsync(new HttpRequestMessage(method, path) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") });

    public async Task<JToken> Get(string path) => JToken.Parse(await Client.GetStringAsync(path));

    public async Task<string> Text(HttpMethod method, string path, object body = null) => await (await Send(method, path, body)).Content.ReadAsStringAsync();

    /// <summary>
    /// The "new" folder appears only with the first delivered message. Until then this gives an
    /// empty array.
    /// </summary>
    public string[] Mails() => Directory.Exists(_maildir + "/new") ? Directory.GetFiles(_maildir + "/new").Select(File.ReadAllText).ToArray() : [];
}

[CollectionDefinition("program")]
public class ProgramCollection : ICollectionFixture<RunningProgram> {
}

[Collection("program")]
public class AuthTests(RunningProgram program) {
    private const string Auth = "/authentication-service/";
    private static readonly HttpMethod Post = HttpMethod.Post;

    [Fact]
    public async Task The_administrator_resets_the_password_through_the_mailed_link_and_logs_in_with_it() {
        await program.LogInAsAdmin();
        Assert.Contains("\"isLocalCaller\":true", await program.Text(HttpMethod.Get, Auth + "session-info"));
        Assert.Contains("\"login\":\"admin\"", await program.Text(HttpMethod.Get, Auth + "user-information"));
        // A two-character password is refused. The body is the label text, and the password stays
        // "admin" for the next change.
        Assert.Equal("LBL-USER-INVALID-MINIMUM-PASSWORD-LENGTH", await program.Text(Post, Auth + "change-password", new ChangePasswordRequest { Login = "admin", CurrentPassword = "admin", NewPassword = "ab" }));
        Assert.Equal("true", await program.Text(Post, Auth + "change-password", new ChangePasswordRequest { Login = "admin", CurrentPassword = "admin", NewPassword = "Fleet-2026" }));
        Assert.Equal("admin@example.test", await program.Text(Post, Auth + "get-email", "admin"));

        Assert.Equal(HttpStatusCode.OK, (await program.Send(Post, Auth + "send-reset-password?userName=admin")).StatusCode);
        // Single fails if more than one restoration mail is in the Maildir, so only this test may
        // ask for a reset.
        var guid = Regex.Match(program.Mails().Single(m => m.Contains("Subject: Password restoration")), "href='http://[^']+/#/resetPassword\\?guid=([0-9a-f-]+)'").Groups[1].Value;
        Assert.Equal("true", await program.Text(Post, Auth + "link-avaliable?guid=" + guid));
        Assert.Equal(HttpStatusCode.OK, (await program.Send(Post, Auth + "reset-password", new ResetPasswordRequest { Guid = guid, NewPassword = "Fleet-2027" })).StatusCode);
        // Once a link has been used it is no longer available.
        Assert.Equal("false", await program.Text(Post, Auth + "link-avaliable?guid=" + guid));

        await program.LogInAsAdmin(); // the reset ended the administrator's sessions
        var loginControl = LoginControlSettings.GetDefaulSettings();
        (loginControl.LocalLoginRequired, loginControl.DelayBetweenLoginsRequired) = (true, false);
        Assert.Equal(HttpStatusCode.OK, (await program.Send(Post, "/system-configuration-service/login-control", loginControl)).StatusCode);
        // The password set before the reset is refused with 1 (failed).
        Assert.Contains("\"result\":1", await program.LogIn("admin", "Fleet-2026"));
        Assert.Contains("\"result\":0", await program.LogIn("admin", "Fleet-2027"));

        Assert.Equal("1", await program.Text(Post, Auth + "send-email-admin?userName=admin"));
        // This mail goes to the address set in InitializeAsync.
        Assert.Contains(program.Mails(), m => m.Contains("Subject: User password expired") && m.Contains("To: admin@example.test"));
        await program.Send(Post, Auth + "logout");
        // After logout the cookie no longer authorises the request.
        Assert.Equal(HttpStatusCode.Unauthorized, (await program.Send(HttpMethod.Get, Auth + "user-information")).StatusCode);
    }

    [Fact]
    public async Task An_account_is_locked_after_the_failed_log_ins_the_settings_give_and_the_administrators_are_told() {
        await program.LogInAsAdmin();
        // The user is created straight through data access, with no route or session involved.
        new UsersDataAccess().Create(new User { Login = "operator", Pass = "Oper-2026", Role = UserRoles.User, EmailAddress = "operator@example.test", Language = "en" });
        var loginControl = LoginControlSettings.GetDefaulSettings();
        (loginControl.LocalLoginRequired, loginControl.DelayBetweenLoginsRequired, loginControl.ConsecutiveFailedLogins) = (true, false, 3);
        await program.Send(Post, "/system-configuration-service/login-control", loginControl);

        var results = new List<string>();
        // Three wrong passwords come first and the right one comes last. The third failure is the
        // one that locks.
        foreach (var password in new[] { "x", "y", "z", "Oper-2026" }) {
            results.Add(Regex.Match(await program.LogIn("operator", password), "\"result\":(\\d)").Groups[1].Value);
        }
        Assert.Equal(new[] { "1", "1", "2", "2" }, results); // FAILED, FAILED, LOCKED, and the right password is refused while locked
        Assert.Contains(program.Mails(), m => m.Contains("Subject: User account locked") && m.Contains("'operator'"));
    }
}
