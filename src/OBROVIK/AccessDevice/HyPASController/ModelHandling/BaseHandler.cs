/*
 * Base for handlers that load one XML config file named by HANDLER_FILENAME, resolved against the
 * entry assembly's directory. Subclasses set HANDLER_FILENAME in their constructor before Init
 * runs. Init reads the file into document only while document is null, so repeated calls don't
 * reload it.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.HyPASController.ModelHandling
{
    internal class BaseHandler
    {
        protected static readonly ILogger _logger = IoC.Instance().Get<ILogger>();

        protected string HANDLER_FILENAME = string.Empty;
        protected XmlDocument document;

        public bool Init()
        {
            bool result = true;
            if (this.document == null)
            {
                FileInfo currentApplicationLocation = new FileInfo(Assembly.GetEntryAssembly().Location);
                string path = Path.Combine(currentApplicationLocation.Directory.FullName, this.HANDLER_FILENAME);
                // A missing file is logged and thrown as FileNotFoundException with key
                // exc_user_file_not_found and the full path, so Init never returns false.
                if (!File.Exists(path))
                {
                    _logger.LogError("BaseHandler.Init(): HyPAS BaseHandler config file not exist");
                    throw new FileNotFoundException("exc_user_file_not_found", path);
                }

                FileStream stream = File.OpenRead(path);
                this.document = new XmlDocument();
                this.document.Load(stream);

                result = true;
            }

            return result;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
        }
    }
}
