/*
 * SQL Server version of the controller: it creates a SqlConnection from the connection string,
 * classifies the server as local or remote in the same way as the Firebird controller, and turns
 * the server's dotted version string into a display name by its major number.
 */
namespace OBROVIK.Utility.Troubleshooting.Controller
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;

    using OBROVIK.Utility.Troubleshooting.Models.Enums;

    public sealed class MsSqlDbController : DbController
    {
        public MsSqlDbController (string connectionString) : base (new SqlConnection (connectionString)) { }

        public override DatabaseLocation GetDatabaseLocation ()
        {
            // Adds this machine's IPv4 addresses to the shared list before the lookup, so a data
            // source given as a local IP also counts as local.
            localNames.AddRange (GetIP ().Select (a => a.ToString ()));
            var isLocal = localNames.Contains (GetServer (((SqlConnection)Connection).DataSource).ToLower ());
            return isLocal ? DatabaseLocation.LOCAL : DatabaseLocation.REMOTE;
        }

        /// <summary>
        /// Opens the connection because ServerVersion is available only on an open connection. Any
        /// failure, including a major part that does not parse as a number, is logged and gives an
        /// empty string.
        /// </summary>
        public override string GetDatabaseVersion ()
        {
            var version = string.Empty;
            try
            {
                this.OpenConnection ();

                string serverVersion = ((SqlConnection)Connection).ServerVersion;
                var parts = serverVersion.Split (new [] { "." }, StringSplitOptions.None);
                // Only the part before the first dot matters; for example, "15.00.2000" gives 15.
                var versionCode = int.Parse (parts[0]);

                switch (versionCode)
                {
                    case 10:
                        version = "SQL Server 2008";
                        break;
                    case 11:
                        version = "SQL Server 2012";
                        break;
                    case 12:
                        version = "SQL Server 2014";
                        break;
                    case 13:
                        version = "SQL Server 2016";
                        break;
                    // Major numbers outside the listed cases are shown raw, so 15 becomes "SQL
                    // Server 15".
                    default:
                        version = $"SQL Server {versionCode}";
                        break;
                }
            } catch (Exception exception)
            {
                Console.WriteLine($"{nameof(this.GetDatabaseVersion)} error: {exception}");
            }

            return version;
        }

        public override DatabaseName GetDatabaseName ()
        {
            return DatabaseName.MSSQL;
        }
    }
}
