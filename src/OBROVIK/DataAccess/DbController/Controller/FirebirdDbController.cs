/*
 * Firebird implementation of DbController, built on an FbConnection whose connection string is
 * first normalized. It adds Firebird-specific transactions, blob parameters, and version and
 * location lookups. BeginTransaction opens the connection and stores a new transaction only when
 * none is active. Read-committed requests get custom wait options, while other isolation levels go
 * straight to the provider. The logger is resolved from the IoC container on first use.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.DbController.Controller
{
    public class FirebirdDbController : DbController
    {
        protected ILogger<FirebirdDbController> fbLogger => fblazyLogger.Value;

        /// <summary>
        /// Lazy defers the container lookup until something is logged, so constructing the
        /// controller never touches the IoC container.
        /// </summary>
        protected readonly Lazy<ILogger<FirebirdDbController>> fblazyLogger = new(() =>
            IoC.Instance().GetRequiredService<ILogger<FirebirdDbController>>());

        /// <summary>
        /// ValidateConnectionString runs before the base constructor, so a malformed string fails
        /// here with the builder's exception.
        /// </summary>
        public FirebirdDbController(string connectionString) : base(new FbConnection(ValidateConnectionString(connectionString)))
        {
        }

        /// <summary>
        /// BeginTransaction
        /// </summary>
        public override void BeginTransaction()
        {
            BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// BeginTransaction
        /// </summary>
        /// <param name="level"></param>
        public override void BeginTransaction(IsolationLevel level)
        {
            // A call made while a transaction is already active does nothing; transactions are not
            // nested.
            if (Transaction == null)
            {
                OpenConnection();
                Transaction = CreateFbTransaction(level);
            }
        }

        private FbTransaction CreateFbTransaction(IsolationLevel isolationLevel)
        {
            FbTransaction transaction = null;
            // If the connection is not open, the problem is logged with a stack trace and null is
            // returned, so Transaction stays null.
            if (Connection?.State is ConnectionState.Open)
            {
                if (isolationLevel == IsolationLevel.ReadCommitted)
                {
                    // Read committed here waits up to 10 seconds on lock conflicts. NoRecVersion
                    // makes a read wait on rows another transaction has changed but not committed,
                    // instead of returning the last committed version.
                    transaction = ((FbConnection)Connection).BeginTransaction(new FbTransactionOptions
                    {
                        TransactionBehavior = FbTransactionBehavior.Wait | FbTransactionBehavior.Write | FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.NoRecVersion,
                        WaitTimeout = TimeSpan.FromSeconds(10)
                    });
                }
                else
                {
                    transaction = ((FbConnection)Connection).BeginTransaction(isolationLevel);
                }
            }
            else
            {
                fbLogger.LogError("CreateFbTransaction error: Connection is not opened.\r\n Connection is null = {0}\r\n {1}", (Connection == null), Environment.StackTrace);
            }
            return transaction;
        }

        public override IDbDataParameter CreateBlobParameter(string name, string value)
        {
            byte[] bytes = null;
            if (value != null)
            {
                // Strings are bound as UTF-8 bytes; a null string stays null and becomes DBNull in
                // the overload below.
                bytes = Encoding.UTF8.GetBytes(value);
            }
            return CreateBlobParameter(name, bytes);
        }

        public override IDbDataParameter CreateBlobParameter(string name, object value)
        {
            // The parameter is always typed FbDbType.Text, whatever kind of value is passed in.
            var parameter = new FbParameter(name, FbDbType.Text);
            if (value == null)
            {
                parameter.Value = DBNull.Value;
            }
            else
            {
                parameter.Value = value;
            }
            return parameter;
        }

        private static string ValidateConnectionString(string connectionString)
        {
            // Passing the string through the builder rejects malformed input and returns it in the
            // builder's normalized form.
            var builder = new FbConnectionStringBuilder(connectionString);
            return builder.ConnectionString;
        }

        public override string GetDatabaseVersion()
        {
            string databaseVersion = string.Empty;
            try
            {
                OpenConnection();
                FbDatabaseInfo dbInfo = new FbDatabaseInfo((FbConnection)Connection);
                // The result is the ODS version number as text; on any error the exception is
                // logged and an empty string is returned.
                databaseVersion = dbInfo.GetOdsVersion().ToString();
            }
            catch (Exception e)
            {
                fbLogger.LogError($"{nameof(GetDatabaseVersion)} error: {e}");
            }
            return databaseVersion;
        }

        public override DatabaseLocation GetDatabaseLocation()
        {
            // localNames comes from DbController; the machine's IP address strings are added
            // before the comparison.
            localNames.AddRange(GetIP().Select(m => m.ToString()));

            // The server name GetServer derives from DataSource is lowercased and matched against
            // the local names: a match means LOCAL, anything else REMOTE.
            var serverName = GetServer(((FbConnection)Connection).DataSource);

            if (localNames.Contains(serverName.ToLower()))
            {
                return DatabaseLocation.LOCAL;
            }
            return DatabaseLocation.REMOTE;
        }

        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.FIREBIRD;
        }

    }
}
