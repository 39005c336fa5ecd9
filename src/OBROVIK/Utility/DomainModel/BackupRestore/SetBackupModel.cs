/*
 * Holds a folder path for backups and checks whether a path is an acceptable absolute Windows
 * folder path. The check combines a pattern match with a call to Path.GetFullPath.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

/// <summary>
/// Class representing set backup folder model.
/// </summary>
[DataContract(Name = "setBackupModel")]
public class SetBackupModel
{
    [DataMember(Name = "folderPath")]
    public string FolderPath { get; set; }

    public static bool IsValidPath(string path)
    {
        // Needs a drive letter, a colon and at least one backslash-led segment, with an optional
        // trailing backslash. "C:\backups" matches, while "C:\" and "backups" do not.
        var regex = new Regex(@"^[a-zA-Z]\:(\\[^\\\/\:\*\?\<\>\\""|]+)+\\?$");

        if (string.IsNullOrWhiteSpace(path) || !regex.IsMatch(path) || !Path.IsPathRooted(path))
        {
            return false;
        }

        try
        {
            // test whether our file name contains invalid path characters
            Path.GetFullPath(path);
            return true;
        }
        catch (ArgumentException) { }
        catch (System.Security.SecurityException) { }
        catch (NotSupportedException) { }
        catch (PathTooLongException) { }
        return false;
    }
}
