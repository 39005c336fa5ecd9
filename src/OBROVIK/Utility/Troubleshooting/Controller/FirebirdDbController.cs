/*
 * Firebird version of the controller: it creates its connection from a connection string, sends
 * string blobs as UTF-8 bytes in a text-typed parameter, reports the on-disk structure version of
 * the database file as the version, and classifies the server as local or remote by host name or
 * address.
 */
namespace OBROVIK.Utility.Troubleshooting.Controller
{
    using System;
    using System.Data;
    using System.Linq;

    using FirebirdSql.Data.FirebirdClient;

    using OBROVIK.Utility.Troubleshooting.Models.Enums;

    public class FirebirdDbController : DbController
    {
        public FirebirdDbController(string connectionString) : base(new FbConnection(connectionString))
        {
        }

        public override IDbDataParameter CreateBlobParameter(string name, string value)
        {
            byte[] bytes = null;
            if (value != null)
            {
                // UTF-8 bytes are passed on as a plain object, so the overload below sets them as
                // the value of a Text-typed parameter.
                bytes = System.Text.Encoding.UTF8.GetBytes(value);
            }

            return this.CreateBlobParameter(name, (object)bytes);
        }

        public override IDbDataParameter CreateBlobParameter(string name, object value)
        {
            // Built directly as an FbParameter, not through the connection as in the base class,
            // so the blob type can be set.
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

        /// <summary>
        /// Returns the database file's ODS version, not a server version; on any failure it logs
        /// the error and returns an empty string.
        /// </summary>
        public override string GetDatabaseVersion()
        {
            var version = string.Empty;
            try
            {
                this.OpenConnection();

                var dbInfo = new FbDatabaseInfo((FbConnection)Connection);
                version = dbInfo.OdsVersion.ToString();
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{nameof(this.GetDatabaseVersion)} error: {exception}");
            }

            return version;
        }

        public override DatabaseLocation GetDatabaseLocation()
        {
            // Adds this machine's IPv4 addresses to the shared list on every call before
            // comparing, so that a data source given as a local IP counts as local.
            localNames.AddRange (GetIP ().Select (a => a.ToString ()));
            // For example, DataSource "LOCALHOST" is lowered to "localhost", found in the list,
            // and reported as LOCAL.
            var isLocal = localNames.Contains (GetServer (((FbConnection)Connection).DataSource).ToLower ());
            return isLocal ? DatabaseLocation.LOCAL : DatabaseLocation.REMOTE;
        }

        public override DatabaseName GetDatabaseName()
        {
            return DatabaseName.FIREBIRD;
        }
    }
}
