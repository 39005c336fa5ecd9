/*
 * Wraps one ADO.NET connection with lazy opening, a single optional transaction and helpers that
 * build commands, run queries and log failures before rethrowing. Each execution goes through
 * CreateCommand, which attaches the current transaction, and then OpenConnection, so callers never
 * open the connection themselves. Subclasses provide the provider-specific connection and report
 * the database name, version and whether the server is local. Dispose rolls back any open
 * transaction and then releases the connection; the instance cannot be used afterwards.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace OBROVIK.Utility.Troubleshooting.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using OBROVIK.Utility.Troubleshooting.Models.Enums;

    public abstract class DbController : IDbController, IDisposable
    {
        /// <summary>
        /// Becomes null after Dispose, and later calls then fail on this field.
        /// </summary>
        protected IDbConnection Connection ;

        /// <summary>
        /// At most one transaction at a time; null means commands run without one.
        /// </summary>
        protected IDbTransaction Transaction;

        protected const int SqlDbConnectionErrorNumber = 2;

        /// <summary>
        /// Lower-case names that count as the local machine; GetDatabaseLocation compares a
        /// lower-cased server name against this list.
        /// </summary>
        protected List<string> localNames = new List<string>{ ".", "localhost", "(local)", "127.0.0.1", Environment.MachineName.ToLower () };

        public abstract DatabaseName GetDatabaseName();

        public abstract string GetDatabaseVersion();

        public abstract DatabaseLocation GetDatabaseLocation ();

        /// <summary>
        /// Throws ArgumentNullException for a null connection, so every other member can
        /// dereference it.
        /// </summary>
        protected DbController(IDbConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            this.Connection = connection;
        }

        protected IEnumerable<IPAddress> GetIP()
        {
            // Resolves this machine's own host name and keeps only IPv4 addresses; the call blocks
            // until the DNS lookup completes.
            foreach (var ip in Dns.GetHostEntryAsync(Dns.GetHostName()).Result.AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork))
            {
                yield return ip;
            }
        }

        protected string GetServer(string dataSource)
        {
            // Removes the instance name, port and protocol prefix; for example,
            // "tcp:dbhost\inst,1433" splits on the backslash to "tcp:dbhost", on the comma to
            // "tcp:dbhost", then on the colon to "dbhost".
            return dataSource.Split('\\').First().Split(',').First().Split(':').Last();
        }

        public virtual void Dispose()
        {
            // Rollback comes first so that an uncommitted transaction is undone before the
            // connection closes.
            this.Rollback();
            this.Connection.Close();
            this.Connection.Dispose();
            this.Connection = null;
        }

        public virtual void BeginTransaction()
        {
            this.BeginTransaction(IsolationLevel.Unspecified);
        }

        public virtual void BeginTransaction(IsolationLevel level)
        {
            // A second call while a transaction is active does nothing and keeps the existing
            // transaction and its isolation level.
            if (this.Transaction == null)
            {
                this.OpenConnection();
                this.Transaction = this.Connection.BeginTransaction(level);
            }
        }

        public virtual void Commit()
        {
            if (this.Transaction != null)
            {
                var transaction = this.Transaction;
                // The field is cleared before committing, so if Commit throws, a later Rollback or
                // Dispose does not touch the same transaction again.
                this.Transaction = null;
                transaction.Commit();
            }
        }

        public virtual void Rollback()
        {
            if (this.Transaction != null)
            {
                var transaction = this.Transaction;
                // Cleared first for the same reason as in Commit; nothing happens when no
                // transaction is active.
                this.Transaction = null;
                transaction.Rollback();
            }
        }

        public virtual bool InTrasaction => this.Transaction != null;

        public virtual object ExecuteScalar(string query)
        {
            return this.ExecuteScalar(query, null);
        }

        public virtual int ExecuteNonQuery(string query)
        {
            return this.ExecuteNonQuery(query, null);
        }

        public virtual T Select<T>(string query, Func<IDataReader, T> convertor)
        {
            return this.Select(query, null, convertor);
        }

        /// <summary>
        /// Every executing method logs the query together with the exception and then uses a bare
        /// throw, which keeps the original stack trace.
        /// </summary>
        public virtual object ExecuteScalar(string query, IDbDataParameter[] parameters)
        {
            try
            {
                var command = this.CreateCommand(query, parameters);
                this.OpenConnection();
                return command.ExecuteScalar();
            }
            catch (Exception exception)
            {
                Console.WriteLine("ExecuteScalar error:\r\n {0}\r\n query:{1}", exception, query);
                throw;
            }
        }

        public virtual int ExecuteNonQuery(string query, IDbDataParameter[] parameters)
        {
            try
            {
                var command = this.CreateCommand(query, parameters);
                this.OpenConnection();
                return command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                Console.WriteLine("ExecuteNonQuery error:\r\n {0}\r\n query:{1}", exception, query);
                throw;
            }
        }

        public virtual IDbDataParameter CreateParameter(string name, object value)
        {
            var parameter = this.Connection.CreateCommand().CreateParameter();
            parameter.ParameterName = name;
            // A null value becomes DBNull.Value, which ADO.NET providers require for a SQL NULL.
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

        /// <summary>
        /// Runs lazily; each value gets a numbered name, so "id" with values 5 and 7 yields
        /// "id_0"=5 and "id_1"=7, and nothing is created until the result is enumerated.
        /// </summary>
        public virtual IEnumerable<IDbDataParameter> CreateParameters<T>(string name, IEnumerable<T> values)
        {
            var counter = 0;
            foreach (T value in values)
            {
                yield return this.CreateParameter(string.Format("{0}_{1}", name, counter), value);
                counter++;
            }
        }

        public IDbConnection GetConnection()
        {
            return this.Connection;
        }

        /// <summary>
        /// The converter gets the reader before the first row and must call Read itself. The reader
        /// is disposed when the converter returns, so the result must not keep the reader.
        /// </summary>
        public virtual T Select<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor)
        {
            try
            {
                var command = this.CreateCommand(query, parameters);
                this.OpenConnection();
                using (IDataReader reader = command.ExecuteReader())
                {
                    var result = convertor(reader);
                    // Detaching the parameters lets the caller's parameter objects be added to
                    // another command; some providers reject a parameter that still belongs to
                    // another collection. The call is skipped when reading throws.
                    command.Parameters.Clear();
                    return result;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Select error:\r\n {0}\r\n query:{1}", exception, query);
                throw;
            }
        }

        public virtual List<T> SelectMultiple<T>(string query, Func<IDataReader, T> convertor)
        {
            return this.SelectMultiple(query, null, convertor);
        }

        /// <summary>
        /// Calls the converter once per row, with the reader positioned on that row; an empty
        /// result set gives an empty list, never null.
        /// </summary>
        public virtual List<T> SelectMultiple<T>(string query, IDbDataParameter[] parameters, Func<IDataReader, T> convertor)
        {
            var result = new List<T>();
            try
            {
                var command = this.CreateCommand(query, parameters);
                this.OpenConnection();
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
                Console.Write($"SelectMultiple error:{Environment.NewLine} {exception}{Environment.NewLine} query:{query}");
                throw;
            }
        }

        protected void OpenConnection()
        {
            // Only the Closed state triggers Open; an already open connection is reused as is.
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }
        }

        public IDbCommand CreateCommand(string query, IDbDataParameter[] parameters)
        {
            var command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            if (parameters != null)
            {
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }

            // Attaching the active transaction is required because providers reject commands on a
            // connection that has a pending transaction unless the command is enlisted in it.
            if (this.Transaction != null)
            {
                command.Transaction = this.Transaction;
            }

            return command;
        }

        /// <summary>
        /// The base version adds no blob typing; FirebirdDbController overrides both overloads.
        /// </summary>
        public virtual IDbDataParameter CreateBlobParameter(string name, string value)
        {
            return this.CreateParameter(name, value);
        }

        public virtual IDbDataParameter CreateBlobParameter(string name, object value)
        {
            return this.CreateParameter(name, value);
        }

        public virtual IDbConnection GetDbConnection()
        {
            return this.Connection;
        }
    }
}
