/*
 * Writes a database backup as two SQL text files, schema.sql and data.sql, in a destination
 * directory. The constructor fixes both file paths and loads the settings and connection string
 * once. Backup takes a bit-flag option. For the database flag, it fetches the sorted table list
 * once, writes one CREATE TABLE statement per table, and then writes insert statements for every
 * row. A failure in a single table is logged and that table is skipped; a failure elsewhere aborts
 * the backup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Troubleshooting.Common.Handler;
using OBROVIK.Utility.Troubleshooting.Models;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class DbManager
    {
        #region backup options constants
        /// <summary>
        /// Bit flags tested with a bitwise AND. BackupAll is 3, which is BackupDb | BackupConf:
        /// HasBackupDb(3) and HasBackupConf(3) are both true, while HasBackupConf(1) is false.
        /// </summary>
        public static int BackupDb = 1;
        public static int BackupConf = 2;
        public static int BackupAll = 3;
        #endregion

        private static readonly string DateStringFormat = "yyyy-MM-dd,HH:mm:ss.fff";

        #region backup files name constants
        public const string SchemePath = "schema.sql";
        public const string DataPath = "data.sql";
        #endregion
        #region backup options checkers
        public static bool HasBackupDb(int option)
        {
            return (option & BackupDb) > 0;
        }

        public static bool HasBackupConf(int option)
        {
            return (option & BackupConf) > 0;
        }

        #endregion
        #region variables

        private string _schemePath;
        private string _dataPath;

        /// <summary>
        /// Created on first use by GetHandler and then reused for every column.
        /// </summary>
        private IKdbHandler _handler;

        private readonly DatabaseSettings _databaseSettings;
        private readonly string _connectionString;

        #endregion

        #region Init functions

        public DbManager(string destinationDirectory)
        {
            Init(destinationDirectory);

            #region WBTApi database connection preparation

            // A missing configuration file still produces default settings, so construction
            // continues and the connection string comes from those defaults.
            _databaseSettings = Configuration.LoadDbConfig();

            var databaseManager = DbFactory.CreateManager(_databaseSettings);
            _connectionString = databaseManager.GetConnectionString();

            #endregion
        }

        private void Init(string destinationDirectory)
        {
            try
            {
                // If this throws, for example on a null directory, the error is only logged and
                // both paths stay null. File creation in Backup then fails, and that failure is
                // reported and rethrown.
                _schemePath = Path.Combine(destinationDirectory, SchemePath);
                _dataPath = Path.Combine(destinationDirectory, DataPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: init DbManager fails with error " + e.Message, e);
            }
        }
        #endregion

        #region Backup functions

        public void Backup(int option, string destinationPath)
        {
            try
            {
                if (HasBackupDb(option))
                {
                    #region #region database_dump

                    Console.WriteLine("Saved modules data ...");

                    var dbHelper = new DbHelper { ConnectionString = _connectionString, Settings = _databaseSettings };

                    // The table list is fetched once, so both files cover the same tables in the
                    // same order.
                    var tables = dbHelper.GetTableNames(_connectionString);

                    // FileMode.Create overwrites any existing schema.sql.
                    using (var writer = new StreamWriter(new FileStream(_schemePath, FileMode.Create, FileAccess.Write), Encoding.UTF8))
                    {
                        Console.WriteLine("Exported schemes of tables ...");
                        ExportTableSchemes(tables, writer);
                        writer.Flush();
                    }

                    Console.WriteLine("Exported database data ...");
                    using (var writer = new StreamWriter(new FileStream(_dataPath, FileMode.Create, FileAccess.Write), Encoding.UTF8))
                    {
                        ExportData(tables, writer);
                        writer.Flush();
                    }
                    #endregion
                }

                // This option only prints a message; no file is written for it.
                if (HasBackupConf(option))
                {
                    Console.WriteLine("Executed configuration process ...");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception caught while backing up the database." + e.Message);
                // Every failure is logged and rethrown as a plain Exception carrying only the
                // original message.
                throw new Exception(e.Message);
            }
        }

        #region dump helper functions

        private void ExportTableSchemes(IEnumerable<string> tables, StreamWriter writer)
        {
            foreach (var tableName in tables)
            {
                try
                {
                    // One failing table is logged and skipped; the remaining tables are still
                    // exported.
                    ExportTableScheme(tableName, writer);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: export table scheme fails. Details: " + e.Message);
                }
            }
        }

        private void ExportTableScheme(string table, StreamWriter writer)
        {
            var dbHelper = new DbHelper { ConnectionString = _connectionString, Settings = _databaseSettings };

            DbTableScheme data;
            using (var controller = DatabaseFactory.CreateController(_databaseSettings, _connectionString))
            {
                IDbConnection connection = controller.GetConnection();//connection required in GetTableScheme is not used. So no need of key and connection type
                data = dbHelper.GetTableScheme(connection, table);
            }

            var i = 0;
            // Writes, for a table T with columns A and B, "CREATE TABLE T (" then "\tA type," and
            // "\tB type" on their own lines. Names are written as read, without quoting.
            writer.Write("CREATE TABLE " + table + " (");
            foreach (var column in data)
            {
                writer.Write(Environment.NewLine);
                writer.Write("\t" + column.Name + " ");
                writer.Write(GetHandler().MapColumnType(column));
                // A comma follows every column except the last, using the scheme's Count.
                if (i != data.Count - 1)
                {
                    writer.Write(",");
                }
                i++;
            }
            writer.Write(Environment.NewLine);
            // Ends the statement and leaves two blank lines before the next table.
            writer.WriteLine(");" + Environment.NewLine + Environment.NewLine);
        }

        /// <summary>
        /// The handler is created lazily from the database name: FIREBIRD gets the Firebird
        /// handler and MSSQL the SQL Server one. If the name cannot be resolved, this
        /// returns null and resolution is retried on the next call.
        /// </summary>
        private IKdbHandler GetHandler()
        {
            if (_handler == null)
            {
                try
                {
                    DatabaseName dbName;
                    dbName = DbFactory.GetDatabaseName(_databaseSettings);
                    switch (dbName)
                    {
                        case DatabaseName.FIREBIRD: _handler = new FirebirdHandler(); break;
                        case DatabaseName.MSSQL: _handler = new MsSqlHandler(); break;
                        // This branch returns without caching, so the next call tries again.
                        default: return null;
                    }
                }
                catch (Exception e)
                {
                    // GetDatabaseName throws for the NONE type or an unsupported type. The
                    // exception is logged, and null is returned because _handler is still unset.
                    Console.WriteLine("Exception caught in getHandler " + e.Message);
                }
            }
            return _handler;
        }
        #endregion

        #region export csv backups
        /// <summary>
        /// Values of these CLR types are written without quotes.
        /// </summary>
        public static readonly Type[] NumericTypes = new[] { typeof(bool), typeof(byte), typeof(byte[]), typeof(int), typeof(long) };
        public void ExportData(IEnumerable<string> tables, StreamWriter writer)
        {
            var dbHelper = new DbHelper
            {
                ConnectionString = _connectionString,
                Settings = _databaseSettings
            };

            // One controller stays open across all tables, while DbHelper still opens its own
            // controller for each query.
            using (var controller = DatabaseFactory.CreateController(_databaseSettings, _connectionString))
            {
                IDbConnection connection = controller.GetConnection();
                foreach (var table in tables)
                {
                    try
                    {
                        var scheme = dbHelper.GetTableScheme(connection, table);
                        var data = dbHelper.GetTableValues(connection, table);
                        InsertSql(writer, data, scheme);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    // Flushing after each table keeps rows already written in the file even if a
                    // later table fails.
                    writer.Flush();
                }
            }
        }

        private void InsertSql(StreamWriter writer, DbTableData table, DbTableScheme tableScheme)
        {
            // A table without rows adds nothing to the file.
            if (table.Records.Any())
            {
                // The column list comes from the same column query that built the SELECT in
                // GetTableValues, so names and values line up. For example, a row yields "insert
                // into T (A, B) values (1, 'x');".
                var column_string = string.Join(", ", tableScheme.Select(x => x.Name));

                for (var i = 0; i < table.Records.Count(); i++)
                {
                    writer.Write("insert into " + table.Name + " (");
                    writer.Write(column_string);
                    writer.Write(") values (");

                    var record = table.Records.ElementAt(i);
                    for (var j = 0; j < record.Count(); j++)
                    {
                        if (j != 0)
                        {
                            writer.Write(", ");
                        }
                        var stringvalue = GetValue(record[j]);
                        writer.Write(stringvalue);
                    }
                    writer.Write(");");
                    writer.Write(Environment.NewLine);
                }

                // A blank line separates each table's inserts from the next table's.
                writer.Write(Environment.NewLine ?? "");

            }
        }

        private static string GetValue(DbColumnData data)
        {
            string value;

            // The text is what ReadTableData's interpolation produced, so DateTime and other
            // values appear in current-culture format.
            if (NumericTypes.Contains(data.DataType))
            {
                value = data.Value;
            }
            else if (data.DataType == typeof(string))
            {
                // Doubles embedded single quotes and changes data.Value in place: O'Brien is
                // stored and written as 'O''Brien'.
                if (data.Value.Contains('\''))
                {
                    data.Value = data.Value.Replace("'", "''");
                }
                value = "'" + data.Value + "'";
            }
            else if (data.DataType == typeof(DateTime))
            {
                value = "'" + data.Value + "'";
            }
            else
            {
                // Any type not handled above is quoted as text.
                value = "'" + data.Value + "'";
            }
            return value;
        }
        #endregion

        #endregion
    }
}
