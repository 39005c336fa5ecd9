/*
 * Loads an XML configuration file into a document that derived handlers share. The file name comes
 * from the subclass through HandlerFileName and is resolved against the current working directory.
 * Init parses the file only when no document is loaded yet, so repeated calls reuse it.
 */
using System.IO;
using System.Xml;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;

namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    internal class BaseHandler
    {
        protected XmlDocument Document;

        protected string HandlerFileName = string.Empty;

        public bool Init()
        {
            if (Document == null)
            {
                var path = Path.Combine(Directory.GetCurrentDirectory(), HandlerFileName);

                if (!File.Exists(path))
                    throw new FileNotFoundException("Configuration file is missed by location '{0}'.", path);

                Document = new XmlDocument();
                Document.LoadXml(File.ReadAllText(path));
            }

            // Returns true whenever it returns; a missing file raises an exception instead.
            return true;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new PACControllerException(NetworkGroupErrorCode.ConfigurationFileWasNotLoaded,
                string.Format("Configuration file was not loaded.", handler.GetType()));
        }
    }
}
