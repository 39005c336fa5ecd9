/*
 * Abstract base for database access over one IDbConnection. Each query method builds a command
 * through CreateCommand, which attaches the current transaction and the custom timeout, opens the
 * connection if it is closed, runs the command, and on failure logs and rethrows. On failure the
 * SqlException number is checked. The connection-error number caches the exception process-wide
 * for five seconds and, if one is registered, puts the clustered scheduler on standby; the
 * log-full number sets a static flag. While the cached exception lives, each new command rethrows
 * it before touching the database, and the first command that opens its connection after expiry
 * restarts the schedulers. Transactions belong to the instance, are begun lazily, are cleared
 * before commit or rollback, and are rolled back on Dispose.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Caching.Memory;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
#pragma warning disable CS8618
#pragma warning disable CS8601
#pragma warning disable CS8604
#pragma warning disable CA1416
namespace OBROVIK.DataAccess.DbController.Controller
{
    public abstract class DbController : IDbController
    {
        /// <summary>
        /// Shared by all controller instances: set when HandleLostConnection put the clustered
        /// scheduler on standby, and cleared when TryResumeSchedulers restarts it.
        /// </summary>
        protected static bool isSchedullersShutdowned = false;
        /// <summary>
        /// Set by any query method that hits the log-full error number; nothing in this class
        /// resets it.
        /// </summary>
        protected static bool IsTransactionLogFull = false;
        /// <summary>
        /// Process-wide cache holding only the lost-connection exception, so one instance's failure
        /// makes every instance fail fast for the entry's five-second lifetime.
        /// </summary>
        protected static MemoryCache dbControllerCache = new MemoryCache(new MemoryCacheOptions());
        protected IDbConnection Connection;
        /// <summary>
        /// Null while no transaction is active; CreateCommand attaches it to each command while it
        /// is set.
        /// </summary>
        protected IDbTransaction Transaction;
        /// <summary>
        /// Zero or less leaves the provider's default command timeout in place; only positive
        /// values are applied in CreateCommand.
        /// </summary>
        protected int CustomCommandTimeout = 0;
        protected ILogger<DbController> logger = Logger.Create<DbController>();
        /// <summary>
        /// Names that address the local machine; the machine name is lower-cased, so a server name
        /// compared against this list must be lower-cased too.
        /// </summary>
        protected List<string> localNames = new List<string>
        {
            ".",
            "localhost",
            "(local)",
            "127.0.0.1",
            Environment.MachineName.ToLower()
        };

        protected const int SqlDbConnectionErrorNumber = 2;
        protected const int SqlDbTransactionLogFullErrorNumber = 9002;
        private const string SqlDbConnectionLostCacheKey = "db-connection-lost-cache";
        /// <summary>
        /// Guards the scheduler flag while StandBy or Start is called.
        /// </summary>
        private static Object handlingConnectionLock = new Object();
        /// <summary>
        /// Rejecting null here lets every other member use Connection without a null check.
        /// </summary>
        protected DbController(IDbConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }

            this.Connection = connection;
        }

        public abstract DatabaseName GetDatabaseName();
        public abstract string GetDatabaseVersion();
        public abstract DatabaseLocation GetDatabaseLocation();

        /// <summary>
        /// Resolves the local host name, blocking on the asynchronous DNS lookup through Result,
        /// and keeps only IPv4 addresses.
        /// </summary>
        protected IEnumerable<IPAddress> GetIP()
        {
            return Dns
            .GetHostEntryAsync(Dns.GetHostName())
            .Result
            .AddressList
            .Where(b => b.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Strips the instance name, port and protocol prefix: "tcp:db01\SQLEXPRESS,1433" splits on
        /// the backslash to "tcp:db01", the comma split leaves it unchanged, and the last part
        /// after the colon gives "db01".
        /// </summary>
        protected string GetServer(string dataSource)
        {

            return dataSource
                .Split('\\')[0]
                .Split(',')[0]
                .Split(':').Last();
        }

        protected void HandleLostConnection(Exception lostConnectionException)
        {
            // Returns before caching while on standby, so the cached exception is only set by
            // failures that occur while the schedulers are running.
            if (isSchedullersShutdowned)
            {
                return;
            }

            // Cached before the lock is taken, so other threads start failing fast in
            // CheckLostConnectionCachedException at once; the entry expires after five seconds.
            dbControllerCache.Set(SqlDbConnectionLostCacheKey, lostConnectionException, TimeSpan.FromSeconds(5));

            lock (handlingConnectionLock)
            {
                IClusteredScheduler clusteredScheduler = IoC.Instance()?.Get<IClusteredScheduler>();

                // The flag is checked again under the lock, so a second thread that passed the
                // first check does not call StandBy again. With no scheduler registered, the flag
                // stays false.
                if (clusteredScheduler != null && !isSchedullersShutdowned)
                {
                    clusteredScheduler.StandBy();
                    isSchedullersShutdowned = true;
                }
            }
        }

        protected void TryResumeSchedulers()
        {
            if (!isSchedullersShutdowned)
            {
                return;
            }

            lock (handlingConnectionLock)
            {
                IClusteredScheduler clusteredScheduler = IoC.Instance()?.Get<IClusteredScheduler>();

                // The flag is cleared only when a scheduler is resolved; otherwise later commands
                // keep entering this method.
                if (clusteredScheduler != null)
                {
                    clusteredScheduler.Start();
                    isSchedullersShutdowned = false;
                }
            }
        }

        /// <summary>
        /// Rethrows the exception object that marked the connection as lost, so callers inside the
        /// five-second window get that error without a database round trip.
        /// </summary>
        protected void CheckLostConnectionCachedException()
        {
            Exception lostConnectionCachedException = null;

            if (dbControllerCache.TryGetValue(SqlDbConnectionLostCacheKey, out lostConnectionCachedException))
            {
                // The rethrown exception passes through the calling query method's catch block,
                // which logs it and handles it like a new failure.
                throw lostConnectionCachedException;
            }
        }

        /// <summary>
        /// The cached-failure check comes first, so no command is built and no connection is opened
        /// during the window; schedulers resume only after OpenConnection has succeeded.
        /// </summary>
        protected IDbCommand CreateCommandAndOpenConnection(string query, IDbDataParameter[] parameters)
        {
            CheckLostConnectionCachedException();

            IDbCommand command = CreateCommand(query, parameters);

            OpenConnection();

            if (isSchedullersShutdowned)
            {
                TryResumeSchedulers();
            }

            return command;
        }

        /// <summary>
        /// Rolls back any uncommitted transaction before closing, so a controller disposed without
        /// Commit discards its work.
        /// </summary>
        public virtual void Dispose()
        {
            Rollback();

            Connection.Close();
        }

        public virtual void BeginTransaction()
        {
            this.BeginTransaction(IsolationLevel.Unspecified);
        }

        public virtual void BeginTransaction(IsolationLevel level)
        {
            // A second call while a transaction is open does nothing, even with a different
            // isolation level, so nested begin calls share the outer transaction.
            if (Transaction == null)
            {
                OpenConnection();
                Transaction = Connection.BeginTransaction(level);
            }
        }

        public virtual void Commit()
        {
            if (Transaction != null)
            {
                // The field is cleared before Commit runs, so if Commit throws, InTrasaction
                // already reports false and a later Rollback or Dispose leaves that transaction
                // alone.
                IDbTransaction tmpTransaction = Transaction;
                Transaction = null;
                tmpTransaction.Commit();
            }
        }

        public virtual void Rollback()
        {
            if (Transaction != null)
            {
                IDbTransaction tmpTransaction = Transaction;
                Transaction = null; //without this line throwns InvalidOperationException: 'This SqlTransaction has completed; it is no longer usable.'
                tmpTransaction.Rollback();
            }
        }

        public virtual bool InTrasaction { get { return Transaction != null; } }
        public virtual int CustomTimeout { get => CustomCommandTimeout; set => CustomCommandTimeout = value; }

        public virtual object ExecuteScalar(string query)
        {
            return ExecuteScalar(query, null);
        }

        public virtual int ExecuteNonQuery(string query)
        {
            return ExecuteNonQuery(query, null);
        }

        public virtual T Select<T>(string query, Func<IDataReader, T> convertor)
        {
            return Select<T>(query, null, convertor);
        }

        public virtual object ExecuteScalar(string query, params IDbDataParameter[] parameters)
        {
            try
            {
                IDbCommand command = CreateCommandAndOpenConnection(query, parameters);

                object result = command.ExecuteScalar();

                // Parameters are detached after a successful run so the same parameter objects can
                // be added to another command; on an exception they stay attached.
                command.Parameters.Clear();

                return result;
            }
            catch (Exception exception)
            {
                logger.LogError("ExecuteScalar error:\r\n {0}\r\n query:{1}", exception, query);
                // SqlException numbers are checked the same way in all four query methods: the
                // connection-error number starts lost-connection handling, the log-full number
                // only sets the flag, and in every case the exception is rethrown.
                if (exception is SqlException sqlException)
                {
                    switch (sqlException.Number)
                    {
                        case SqlDbConnectionErrorNumber:
                            HandleLostConnection(exception);
                            break;
                        case SqlDbTransactionLogFullErrorNumber:
                            IsTransactionLogFull = true;
                            break;
                        default:
                            break;
                    }
                }
                throw;
            }
        }

        public virtual int ExecuteNonQuery(string query, params IDbDataParameter[] parameters)
        {
            Stopwatch stopwatch = null;

            try
            {
                IDbCommand command = CreateCommandAndOpenConnection(query, parameters);

                var trans = command.Transaction;
                // Timing starts after the command is built and the connection opened, so it
                // measures only execution; runs of 1000 ms or more are logged at debug level with
                // the query.
                stopwatch = Stopwatch.StartNew();

                int result = command.ExecuteNonQuery();

                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > 999)
                {
                    logger.LogDebug($"[SLOW] ExecuteNonQuery has been completed for {stopwatch.ElapsedMilliseconds} ms {Environment.NewLine}{query}");

                }
                command.Parameters.Clear();
                command.Dispose();
                stopwatch = null;
                return result;
            }
            catch (Exception exception)
            {
                // Elapsed stays 0 when the failure came before the stopwatch started, for example
                // from the cached-failure check or from opening the connection.
                long elapsed = 0;
                if (stopwatch != null)
                {
                    stopwatch.Stop();
                    elapsed = stopwatch.ElapsedMilliseconds;
                }
                logger.LogError(exception, $"ExecuteNonQuery: {exception.Message} {Environment.NewLine}  Lead time: {elapsed} ms {Environment.NewLine}  Query: {query}");
                if (exception is SqlException sqlException)
                {
                    switch (sqlException.Number)
                    {
                        case SqlDbConnectionErrorNumber:
                            HandleLostConnection(exception);
                            break;
                        case SqlDbTransactionLogFullErrorNumber:
                            IsTransactionLogFull = true;
                            break;
                        default:
                            break;
                    }
                }
                stopwatch = null;
                throw;
            }
        }

        public virtual IDbDataParameter CreateParameter(string name, object value)
        {
            // The parameter comes from a command on this connection, so its type matches the
            // connection's provider.
            IDbDataParameter parameter = this.Connection.CreateCommand().CreateParameter();
            parameter.ParameterName = name;

            // A null value becomes DBNull.Value, so the parameter is sent as SQL NULL.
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

        public IDbConnection GetConnection()
        {
            return Connection;
        }

        /// <summary>
        /// The convertor receives the reader before any Read call, so it must advance the reader
        /// itself, and the reader is disposed once it returns. Unlike in ExecuteNonQuery, the timed
        /// span includes the convertor's work.
        /// </summary>
        public virtual T Select<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor)
        {
            try
            {
                IDbCommand command = CreateCommandAndOpenConnection(query, parameters);
                Stopwatch stopwatch = Stopwatch.StartNew();

                using (IDataReader reader = command.ExecuteReader())
                {
                    var result = convertor(reader);
                    stopwatch.Stop();
                    if (stopwatch.ElapsedMilliseconds > 999)
                    {
                        logger.LogDebug($"[SLOW] Select has been completed for {stopwatch.ElapsedMilliseconds} ms {Environment.NewLine}{query}");
                    }
                    command.Parameters.Clear();

                    return result;
                }
            }
            catch (Exception exception)
            {
                logger.LogError("Select error:\r\n {0}\r\n query:{1}", exception, query);
                if (exception is SqlException sqlException)
                {
                    switch (sqlException.Number)
                    {
                        case SqlDbConnectionErrorNumber:
                            HandleLostConnection(exception);
                            break;
                        case SqlDbTransactionLogFullErrorNumber:
                            IsTransactionLogFull = true;
                            break;
                        default:
                            break;
                    }
                }
                throw;
            }
        }
        public virtual List<T> SelectMultiple<T>(string query, Func<IDataReader, T> convertor)
        {
            return SelectMultiple<T>(query, null, convertor);
        }

        /// <summary>
        /// The convertor is called once per row after Read, so it maps only the current row; a
        /// query with no rows returns an empty list, not null.
        /// </summary>
        public virtual List<T> SelectMultiple<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor)
        {
            List<T> result = new List<T>();
            try
            {
                IDbCommand command = CreateCommandAndOpenConnection(query, parameters);
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(convertor(reader));
                    }
                    command.Parameters.Clear();

                    return result;
                }
            }
            catch (Exception exception)
            {
                logger.LogError("SelectMultiple error:\r\n {0}\r\n query:{1}", exception, query);
                if (exception is SqlException sqlException)
                {
                    switch (sqlException.Number)
                    {
                        case SqlDbConnectionErrorNumber:
                            HandleLostConnection(exception);
                            break;
                        case SqlDbTransactionLogFullErrorNumber:
                            IsTransactionLogFull = true;
                            break;
                        default:
                            break;
                    }
                }
                throw;
            }
        }

        protected void OpenConnection()
        {
            // Only a Closed connection is opened; an already open connection is reused, which
            // keeps commands inside the current transaction on the same connection.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
        }

        /// <summary>
        /// Builds the command without opening the connection. A null parameters array adds nothing,
        /// and the transaction and a positive custom timeout are applied here for every query
        /// method.
        /// </summary>
        public IDbCommand CreateCommand(string query, params IDbDataParameter[] parameters)
        {
            IDbCommand command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            if (Transaction != null)
            {
                command.Transaction = Transaction;
            }

            if (CustomCommandTimeout > 0)
            {
                command.CommandTimeout = CustomCommandTimeout;
            }

            return command;
        }

        /// <summary>
        /// Both overloads defer to CreateParameter, so a blob parameter gets no special type in
        /// this class; subclasses may override them.
        /// </summary>
        public virtual IDbDataParameter CreateBlobParameter(string name, string value)
        {
            return CreateParameter(name, value);
        }

        public virtual IDbDataParameter CreateBlobParameter(string name, object value)
        {
            return CreateParameter(name, value);
        }

        /// <summary>
        /// One parameter per value, named by the given name and the value's index, e.g. deviceId0, deviceId1.
        /// </summary>
        public IEnumerable<IDbDataParameter> CreateParameters<T>(string name, IEnumerable<T> values)
        {
            // ToList creates all parameters at once: values 5 and 7 under the name "id" give id0 =
            // 5 and id1 = 7, and an empty sequence gives an empty list.
            return values.Select((value, index) => CreateParameter(name + index, value)).ToList();
        }

    }

}
