/*
 * Loads the JSON profile once, in the constructor, and keeps it in Profile for every later lookup.
 * The parameterless constructor builds the path from the current working directory, so the file
 * that gets read depends on where the host was started. GetPort and GetPortHttps both go through
 * GetProcess, so an unknown process id throws in every lookup.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.Main.Bootstrapper.Types;

namespace OBROVIK.Main.Bootstrapper
{
    /// <summary>
    /// Reads the main profile, conf/profile.json under the current directory, and answers the
    /// settings of its processes.
    /// </summary>
    public class Configuration
    {
        public const string ProfileFileName = "profile.json";

        public Configuration()
            : this(Path.Combine(Directory.GetCurrentDirectory(), "conf", ProfileFileName))
        {
        }

        public Configuration(string profilePath)
        {
            // Only the path text is checked here. A missing file or malformed JSON surfaces as
            // exceptions from File.ReadAllText or JsonConvert.
            if (string.IsNullOrWhiteSpace(profilePath))
            {
                throw new ArgumentNullException(nameof(profilePath));
            }

            // A file holding the JSON literal null leaves Profile null. GetProcess handles that
            // through its null-conditional chain and reports it as a missing process.
            Profile = JsonConvert.DeserializeObject<ProfileMain>(File.ReadAllText(profilePath));
        }

        public ProfileMain Profile { get; }

        /// <summary>
        /// Throws when the profile has no process with this id.
        /// </summary>
        public HostProcess GetProcess(string processId)
        {
            // Ids are compared ignoring case, and when ids repeat, the first listed process wins.
            var process = Profile?.processes?.FirstOrDefault(p => string.Equals(p.id, processId, StringComparison.OrdinalIgnoreCase));
            if (process == null)
            {
                throw new InvalidOperationException($"The profile has no process \"{processId}\".");
            }

            return process;
        }

        /// <summary>
        /// A process entry without a port field deserializes its port to 0.
        /// </summary>
        public int GetPort(string processId)
        {
            return GetProcess(processId).port;
        }

        public int GetPortHttps(string processId)
        {
            return GetProcess(processId).portHttps;
        }
    }
}
