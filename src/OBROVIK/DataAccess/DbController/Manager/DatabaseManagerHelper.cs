/*
 * Builds SQL Server style query text for a given database name, user or version. Names and users
 * are escaped by doubling their delimiter before being wrapped in brackets or N'' literals.
 */
using System;
using System.Text;

namespace OBROVIK.DataAccess.DbController.Manager
{
    internal class DatabaseManagerHelper
    {
        #region SQL queries
        public static string GetDeviceNotificationTmplEmail = "SELECT * FROM [DeviceNotificationTmplEmail]";

        #endregion

        public static string GetVersionQuery(string databaseName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetUseQuery(databaseName));
            stringBuilder.Append(Environment.NewLine);
            stringBuilder.Append(GETDBVersionQuery);
            return stringBuilder.ToString();
        }

        public static string GetAddDbVersionQuery(string databaseName, string version)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetUseQuery(databaseName));
            stringBuilder.Append(Environment.NewLine);
            // The version is inserted unquoted, so "12" produces VALUES (0, 12). The same single
            // row, version_id 0, is what the SELECT and UPDATE queries read and change.
            stringBuilder.Append($"INSERT INTO [Version] ([version_id] ,[version_number]) VALUES (0, {version});");
            return stringBuilder.ToString();
        }

        public static string GetUpdateDbVersionQuery(string databaseName, string version)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetUseQuery(databaseName));
            stringBuilder.Append(Environment.NewLine);
            stringBuilder.Append($"UPDATE [Version] SET version_number = {version} WHERE version_id = 0;");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Used only by GetVersionQuery, after a USE line, so the unqualified Version table
        /// resolves in the chosen database.
        /// </summary>
        private const string GETDBVersionQuery =
            @"SELECT version_number
                                                FROM Version
                                                WHERE version_id = 0;";

        public static string GetUseQuery(string databaseName)
        {
            // Doubling ']' keeps the name inside one bracketed identifier. For example, "a]b"
            // becomes "USE [a]]b]".
            string escapedName = databaseName?.Replace("]", "]]");
            return $"USE [{escapedName}]";
        }

        public static string GetCheckingDatabaseQuery(string databaseName)
        {
            // Doubling quotes keeps the name inside the N'' literal. For example, "O'Neil" becomes
            // N'O''Neil'.
            string escapedName = databaseName?.Replace("'", "''");
            return $@"SELECT name
           FROM[master].[dbo].[sysdatabases]
           WHERE[name] = N'{escapedName}'";
        }

        public static string GetCheckDatabaseUserQuery(string userId)
        {
            string escapedUserId = userId?.Replace("'", "''");
            // IS_SRVROLEMEMBER returns 1 when the login belongs to dbcreator and 0 when it does
            // not, which answers whether the user may create databases.
            return $@"SELECT IS_SRVROLEMEMBER ('dbcreator', N'{escapedUserId}')";
        }
    }

}
