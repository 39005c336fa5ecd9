/*
 * Identifies Windows releases from version numbers: the constants give each NT release as a
 * "major.minor" string, and the static predicates compare a System.Version's Major and Minor,
 * ignoring Build and Revision.
 */
using System;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Хелпер для определения виндовых версий
    /// </summary>
    public sealed class OSHelper
    {
        #region Consts

        /// <summary>
        /// Each string equals Version.ToString(2) for the matching release, e.g. a 10.0.19045
        /// version gives "10.0".
        /// </summary>
        public const string Windows10 = "10.0";
        public const string Windows81 = "6.3";
        public const string Windows8 = "6.2";
        public const string Windows7 = "6.1";
        public const string WindowsVista = "6.0";
        public const string Windows2003 = "5.2";
        public const string WindowsXP = "5.1";
        public const string Windows2000 = "5.0";

        #endregion

        #region Methods

        /// <summary>
        /// Every predicate dereferences its argument, so a null Version throws
        /// NullReferenceException.
        /// </summary>
        public static bool IsWindows10(Version version)
        {
            // For 10.0.19045, Major 10 and Minor 0 both match, so this returns true; 6.3 fails on
            // Major.
            return version.Major == 10 && version.Minor == 0;
        }

        public static bool IsWindows81(Version version)
        {
            return version.Major == 6 && version.Minor == 3;
        }

        public static bool IsWindows8(Version version)
        {
            return version.Major == 6 && version.Minor == 2;
        }
                                    
        public static bool IsWindows7(Version version)
        {
            return version.Major == 6 && version.Minor == 1;
        }

        public static bool IsWindowsVista(Version version)
        {
            // Major 6 is shared by four releases, so Minor alone tells Vista (0) apart from 7, 8
            // and 8.1.
            return version.Major == 6 && version.Minor == 0;
        }

        public static bool IsWindows2003(Version version)
        {
            return version.Major == 5 && version.Minor == 2;
        }

        public static bool IsWindowsXP(Version version)
        {
            return version.Major == 5 && version.Minor == 1;
        }

        public static bool IsWindows2000(Version version)
        {
            return version.Major == 5 && version.Minor == 0;
        }

        /// <summary>
        /// This and the two checks below cover 4.x releases, which have no string constant among
        /// those above.
        /// </summary>
        public static bool IsWindowsMe(Version version)
        {
            return version.Major == 4 && version.Minor == 90;
        }

        public static bool IsWindows98(Version version)
        {
            return version.Major == 4 && version.Minor == 10;
        }

        public static bool IsWindows95(Version version)
        {
            return version.Major == 4 && version.Minor == 0;
        }

        #endregion //Methods
    }
}
