/*
 * Runs ipconfig /all and returns its complete standard output as one string.
 */
using System.Diagnostics;

namespace OBROVIK.Main.Launcher
{
    internal sealed class ConfigurationInfo
    {
       public  static string  GetIpConfiguration()
        {
            string ipconf = null;

            using (Process p = new Process())
            {
                p.StartInfo.FileName = "IPCONFIG";
                p.StartInfo.Arguments = "/all";
                // Redirecting standard output requires UseShellExecute to be false.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // Blocks until ipconfig closes its output stream.
                ipconf = p.StandardOutput.ReadToEnd();
              
            }
            return ipconf;
        }

    }
}
