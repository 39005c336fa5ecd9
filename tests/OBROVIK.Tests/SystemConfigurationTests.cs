/*
 * Tests the system configuration service on the shared running program. It writes each settings
 * group and checks that reading it back contains an expected JSON fragment. It then checks the
 * SMTP test connection, the database, security and licensing endpoints, and that a user without
 * the admin role is refused a database settings update.
 */
using System.Net;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using Xunit;

namespace OBROVIK.Tests;

[Collection("program")]
public class SystemConfigurationTests(RunningProgram program) {
    private const string Config = "/system-configuration-service/";

    [Fact]
    public async Task Each_settings_group_is_written_and_read_back_and_a_made_up_licence_key_is_refused() {
        await program.LogInAsAdmin();
        var policy = PasswordPolicySettings.GetDefaulSettings();
        policy.MinLength = 6;
        var loginControl = LoginControlSettings.GetDefaulSettings();
        loginControl.ConsecutiveFailedLogins = 5;
        // Each entry holds the method, the path to write, the path to read, the body, and a
        // fragment the read must contain. The JSON names can differ from the model: MinLength
        // reads back as minimumPasswordLength.
        var groups = new (HttpMethod Method, string Set, string Get, object Body, string Read)[] {
            (HttpMethod.Post, "smtp-server-settings", "smtp-server-settings", RunningProgram.Smtp(1025), "\"port\":1025"),
            (HttpMethod.Post, "password-policy", "password-policy", policy, "\"minimumPasswordLength\":6"),
            (HttpMethod.Post, "login-control", "login-control", loginControl, "\"consecutiveFailedLogins\":5"),
            (HttpMethod.Put, "set-gdpr-settings", "get-gdpr-settings", new GDPRSettings { isGdprAgreed = true }, "\"isGDPRAgreed\":true"),
            (HttpMethod.Post, "set-proxy-settings", "get-proxy-settings", new ExternalProxySettings { hostname = "proxy.example.test", port = 3128 }, "\"hostname\":\"proxy.example.test\""),
            (HttpMethod.Post, "set-function-settings", "get-function-settings", new FunctionSettings { EnableSmartDiscovery = false }, "\"enableSmartDiscovery\":false"),
        };
        var unsigned = RunningProgram.Smtp(1025);
        unsigned.Signature = null; // a form that sends no signature is saved
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Post, Config + "smtp-server-settings", unsigned)).StatusCode);
        foreach (var group in groups) {
            Assert.Equal(HttpStatusCode.OK, (await program.Send(group.Method, Config + group.Set, group.Body)).StatusCode);
            Assert.Contains(group.Read, await program.Text(HttpMethod.Get, Config + group.Get));
        }
        await program.Send(HttpMethod.Post, Config + "delete-proxy-settings"); // the gateway test reaches its server with no proxy

        // Port 1025 gives status 0 and port 1026 gives status 1, the two outcomes of the test
        // connection.
        Assert.Contains("\"status\":0", await program.Text(HttpMethod.Post, Config + "smtp-test-connection", RunningProgram.Smtp(1025)));
        Assert.Contains("\"status\":1", await program.Text(HttpMethod.Post, Config + "smtp-test-connection", RunningProgram.Smtp(1026)));
        // 70000 is above the highest TCP port, 65535, and the service answers with the error key
        // as text instead of saving.
        Assert.Equal("SMTP_ERRORMSG_INVALID_PORT", await program.Text(HttpMethod.Post, Config + "smtp-server-settings", RunningProgram.Smtp(70000)));

        Assert.Contains("\"databaseType\":1", await program.Text(HttpMethod.Get, Config + "database/settings"));
        Assert.Equal("true", await program.Text(HttpMethod.Get, Config + "database/is-connected"));
        // With the Firebird engine the test-connection endpoint answers with a fixed message
        // instead of testing.
        Assert.Equal("Test database connection is not available for Firebird database engine",
            await program.Text(HttpMethod.Post, Config + "database/test-connection", new DatabaseSettings { DatabaseType = DatabaseType.INTERNAL }));
        Assert.Contains("\"https\":0", await program.Text(HttpMethod.Get, Config + "security"));
        Assert.Equal(HttpStatusCode.OK, (await program.Send(HttpMethod.Get, Config + "self-signed-job")).StatusCode);

        Assert.Contains("\"featureActivationInfo\":[]", await program.Text(HttpMethod.Get, Config + "licensed/get-all-licensed-features"));
        var activation = new LicenseFeatureActivation { CompanyName = "Acme", PIN = "1234-5678", ActivationKey = "AAAA-BBBB-CCCC-DDDD", FeatureName = "FileStorage" };
        // A made-up key is refused with "false", and the next check shows the feature stays
        // inactive.
        Assert.Equal("false", await program.Text(HttpMethod.Post, Config + "licensed/activate-feature", new LicenseFeatureActivationRequest { LicenseFeatureActivation = [activation] }));
        Assert.Contains("\"isActivated\":false", await program.Text(HttpMethod.Get, Config + "licensed/FileStorage/get-licensed-feature"));
    }

    [Fact]
    public async Task A_user_without_the_admin_role_may_not_update_the_database_settings() {
        await program.LogInAsAdmin();
        // The user is created directly through the data access layer with role User.
        new UsersDataAccess().Create(new User { Login = "viewer", Pass = "View-2026", Role = UserRoles.User, EmailAddress = "viewer@example.test", Language = "en" });
        Assert.Contains("\"result\":0", await program.LogIn("viewer", "View-2026"));
        // The current settings are posted back, so even an accepted update would change nothing.
        // The refusal must come from the role alone.
        var current = await program.Get(Config + "database/settings"); // the settings as they are, so nothing restarts
        Assert.Equal(HttpStatusCode.Forbidden, (await program.Send(HttpMethod.Post, Config + "database/update-settings", current)).StatusCode);
    }
}
