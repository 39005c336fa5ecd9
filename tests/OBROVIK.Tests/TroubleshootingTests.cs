/*
 * Runs the troubleshooting tool as a separate dotnet process and checks its exit code, its console
 * text and the SQL files it writes into a temporary folder. One test uses the build under the
 * repository, which finds the configuration file, and checks the schema and data scripts. The
 * other uses the copy beside the tests, which has no configuration, and expects an error and no
 * output files.
 */
using System.Diagnostics;
using Xunit;

namespace OBROVIK.Tests;

/// <summary>
/// Starts the troubleshooting tool as the README does and reads the files it wrote.
/// </summary>
public class TroubleshootingTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "obrovik-backup-" + Guid.NewGuid().ToString("N"));

    [Fact]
    public void BackupAll_writes_the_schema_and_the_data_of_the_database() {
        _ = TestHost.Database;
        // Built to <repo>/troubleshooting, it reads the repository's conf/DatabaseConfiguration.json.
        var (exitCode, output) = Run(Path.GetFullPath("troubleshooting/OBROVIK.Utility.Troubleshooting.dll"), "BackupAll", _folder);

        // The tool's output is the failure message, so a failed run shows why.
        Assert.True(exitCode == 0, output);
        var schema = File.ReadAllText(Path.Combine(_folder, "schema.sql"));
        // The tool writes tab-indented lines joined by the platform's line ending, so the expected
        // block uses Environment.NewLine.
        Assert.Contains(string.Join(Environment.NewLine, "CREATE TABLE Status (", "\tstatus varchar(64),", "\tstatus_id integer NOT NULL", ");"), schema);
        var data = File.ReadAllText(Path.Combine(_folder, "data.sql"));
        Assert.Contains("insert into Status (status, status_id) values ('Processing', 1);", data);
        Assert.Contains("insert into Version (version_id, version_number) values (0, 10);", data);
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void Started_where_no_configuration_file_is_it_says_so_and_writes_nothing() {
        // The copy beside the tests has no ../conf folder.
        var tool = typeof(OBROVIK.Utility.Troubleshooting.Program).Assembly.Location;
        var (exitCode, output) = Run(tool, "BackupDb", _folder);

        Assert.NotEqual(0, exitCode);
        // The tool reports the path it tried: its own folder, then
        // ../conf/DatabaseConfiguration.json.
        Assert.Contains("Error - Database configuration could not be found by path " + Path.Combine(Path.GetDirectoryName(tool)!, "..", "conf", "DatabaseConfiguration.json"), output);
        Assert.False(File.Exists(Path.Combine(_folder, "schema.sql")));
    }

    private static (int, string) Run(string tool, params string[] args) {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(tool);
        args.ToList().ForEach(start.ArgumentList.Add);
        using var process = Process.Start(start)!;
        // Standard error is read in the background while standard output is read here, so a full
        // pipe cannot stall the child.
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Error text is appended after standard output, and both are shown in failure messages.
        return (process.ExitCode, output + error.Result);
    }
}
