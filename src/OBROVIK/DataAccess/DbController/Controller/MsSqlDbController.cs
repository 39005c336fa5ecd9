/*
 * SQL Server implementation of DbController, built on a SqlConnection whose connection string is
 * first normalized. It reports the server version, whether the database is local or remote, and
 * the database kind. It exposes DbController's transaction-log flag through its own property and
 * resolves its logger from the IoC container on first use.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace OBROVIK.DataAccess.DbController.Controller
{
    public class MsSqlDbController : DbController
    {
        protected ILogger<MsSqlDbController> mslogger => mslazyLogger.Value;

        protected readonly Lazy<ILogger<MsSqlDbController>> mslazyLogger = new(() =>
            IoC.Instance().GetRequiredService<ILogger<MsSqlDbController>>());

        public MsSqlDbController(string connectionString) : base(new SqlConnection(ValidateConnectionString(connectionString)))
        {
        }

        /// <summary>
        /// IsDbTransactionLogFull
        /// </summary>
        public new bool IsDbTransactionLogFull
        {
            // Reads and writes a static member of DbController, so the flag is shared by every
            // controller instance, not kept per connection.
            get => DbController.IsTransactionLogFull;
            private set => DbController.IsTransactionLogFull = value;
        }

        /// <summary>
        /// GetDatabaseLocation
        /// </summary>
        /// <returns></returns>
        public override DatabaseLocation GetDatabaseLocation()
        {
            // The machine's IP address strings are added to the inherited localNames list before
            // the server name is compared against it.
            localNames.AddRange(GetIP().Select(m => m.ToString()));

            var serverName = GetServer(((SqlConnection)Connection).DataSource);

            if (localNames.Contains(serverName.ToLower()))
            {
                return DatabaseLocation.LOCAL;
            }
            return DatabaseLocation.REMOTE;
        }

        /// <summary>
        /// GetDatabaseVersion
        /// </summary>
        /// <returns></returns>
        public override string GetDatabaseVersion()
        {
            string databaseVersion = string.Empty;
            try
            {
                OpenConnection();
                // ServerVersion has the form "13.00.1000"; only the number before the first dot is
                // parsed, so this example maps to "SQL Server 2016".
                int version = int.Parse(((SqlConnection)Connection).ServerVersion.Split(new string[] { "." }, StringSplitOptions.None)[0]);
                switch (version)
                {
                    case 10:
                        databaseVersion = "SQL Server 2008";
                        break;
                    case 11:
                        databaseVersion = "SQL Server 2012";
                        break;
                    case 12:
                        databaseVersion = "SQL Server 2014";
                        break;
                    case 13:
                        databaseVersion = "SQL Server 2016";
                        break;
                    // Major versions without a named mapping, such as 15, are reported as "SQL
                    // Server 15".
                    default:
                        databaseVersion = $"SQL Server {version}";
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure to open the connection or to parse the version is logged, and the
                // empty string is returned.
                mslogger.LogError($"{nameof(GetDatabaseVersion)} error: {e}");
            }
            return databaseVersion;
        }

        /// <summary>
        /// GetDatabaseName
        /// </summary>
        /// <returns></returns>
        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.MSSQL;
        }

        private static string ValidateConnectionString(string connectionString)
        {
            // Passing the string through the builder rejects malformed input and returns it in the
            // builder's normalized form.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            return builder.ConnectionString;
        }
    }
}
