/*
 * Maps the first argument to a DbManager backup option and runs that backup into the folder given
 * as the second argument, creating the folder before the backup runs; wrong arguments print the
 * usage line and exit with 1.
 */
namespace OBROVIK.Utility.Troubleshooting
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using OBROVIK.Utility.Troubleshooting.Common;

    /// <summary>
    /// The tool's start: an option of DbManager by its name, then the folder that receives schema.sql and data.sql.
    /// </summary>
    public class Program
    {
        private static readonly Dictionary<string, int> Options = new Dictionary<string, int>
        {
            { nameof(DbManager.BackupDb), DbManager.BackupDb },
            { nameof(DbManager.BackupConf), DbManager.BackupConf },
            { nameof(DbManager.BackupAll), DbManager.BackupAll },
        };

        public static int Main(string[] args)
        {
            // Exactly two arguments are required, and the option name must match a key exactly
            // because the dictionary uses the default case-sensitive comparer, so "backupdb" is
            // refused.
            if (args.Length != 2 || !Options.TryGetValue(args[0], out var option))
            {
                Console.WriteLine("Usage: OBROVIK.Utility.Troubleshooting BackupDb|BackupConf|BackupAll <destination folder>");
                return 1;
            }

            var manager = new DbManager(args[1]);
            Directory.CreateDirectory(args[1]);
            manager.Backup(option, args[1]);
            return 0;
        }
    }
}
