/*
 * Subclasses set HANDLER_FILENAME, then call Init before reading document.
 */
using System.IO;
using System.Xml;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    /// <summary>
    /// Loads the XML file named by the subclass in HANDLER_FILENAME, relative to the current
    /// working directory, once.
    /// </summary>
    internal class BaseHandler
    {
        /// <summary>
        /// If left empty, the path is the working directory itself, which File.Exists treats as
        /// missing, so Init throws.
        /// </summary>
        protected string HANDLER_FILENAME = string.Empty;
        protected XmlDocument document;

        public bool Init()
        {
            // Later calls return true without reading the disk again, so changes to the file are
            // not picked up.
            if (document == null)
            {
                string path = Path.Combine(Directory.GetCurrentDirectory(), HANDLER_FILENAME);
                if (!File.Exists(path))
                {
                    // The message is a key, and this is not a UserControllerException.
                    throw new FileNotFoundException("exc_user_file_not_found", path);
                }

                document = new XmlDocument();
                document.Load(path);
            }

            return true;
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new UserControllerException(OperationStatusInfo.ConfigurationFileWasNotLoaded);
        }
    }
}
