using System;
using System.Text;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal class DatabaseManagerHelper
    {
        public static string GetDeviceNotificationTmplEmail = "SELECT * FROM [DeviceNotificationTmplEmail]";

        #region Version querying

        /// <summary>
        /// The version lives in the single row whose version_id is 0.
        /// </summary>
        private const string GETDBVersionQuery = @"SELECT version_number
                                                FROM Version
                                                WHERE version_id = 0;";

        /// <summary>
        /// Generates the sql query for selecting database version from the current database.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetVersionQuery(string databaseName)
        {
            var query = new StringBuilder();
            query.Append(GetUseQuery(databaseName));
            query.Append(Environment.NewLine);
            query.Append(GETDBVersionQuery);
            return query.ToString();
        }

        /// <summary>
        /// Generates the sql query for adding database version for the current database.
        /// </summary>
        /// <param name="databaseName">The target database name</param>
        /// <param name="version">The database version which will be updated into the target database.</param>
        /// <returns></returns>
        public static string GetAddDbVersionQuery(string databaseName, string version)
        {
            var query = new StringBuilder();
            query.Append(GetUseQuery(databaseName));
            query.Append(Environment.NewLine);
            // version is inserted verbatim without quotes, so it must already be a valid SQL
            // literal.
            query.Append($"INSERT INTO [Version] ([version_id] ,[version_number]) VALUES (0, {version});");
            return query.ToString();
        }

        //to update version table
        public static string GetUpdateDbVersionQuery(string databaseName, string version)
        {
            var query = new StringBuilder();
            query.Append(GetUseQuery(databaseName));
            query.Append(Environment.NewLine);
            query.Append($"UPDATE [Version] SET version_number = {version} WHERE version_id = 0;");
            return query.ToString();
        }
        #endregion

        public static string GetUseQuery(string databaseName)
        {
            // The name is bracketed with any ] doubled, e.g. my]db gives USE [my]]db].
            return "USE [" + databaseName?.Replace("]", "]]") + "]";
        }

        public static string GetCheckingDatabaseQuery(string databaseName)
        {
            // N makes the literal Unicode; single quotes in the name are doubled.
            string query = @"SELECT name
           FROM[master].[dbo].[sysdatabases]
           WHERE[name] = N'" + databaseName?.Replace("'", "''") + "'";

            return query;
        }

        public static string GetCheckDatabaseUserQuery(string userId)
        {
            // IS_SRVROLEMEMBER returns 1 when the login holds the dbcreator role and 0 when it
            // does not.
            string query = @"SELECT IS_SRVROLEMEMBER ('dbcreator', '" + userId?.Replace("'", "''") + "')";
            return query;
        }
    }
}
