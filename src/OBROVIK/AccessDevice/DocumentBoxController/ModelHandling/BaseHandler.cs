/*
 * Base for handlers that lazily load an XML configuration file from lib/Conf under the current
 * working directory, with the file name chosen by the subclass.
 */
using System.Xml.Linq;

using OBROVIK.AccessDevice.DocumentBoxController.Exceptions;

using System.IO;

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.DocumentBoxController.ModelHandling
{
    public class BaseHandler
    {
        protected XDocument document;
        protected string HANDLER_FILENAME = string.Empty;

        /// <summary>
        /// Loads only once, and later calls keep the cached document. Subclasses must set
        /// HANDLER_FILENAME first. A missing file raises FileNotFoundException.
        /// </summary>
        public bool Init()
        {
            if (document == null)
            {
                FileInfo docFileInfo = new FileInfo(Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", HANDLER_FILENAME));

                if (!docFileInfo.Exists)
                    throw new FileNotFoundException($"Document Box Models file located at '{docFileInfo.FullName}' not found.");

                document = XDocument.Load(docFileInfo.FullName);
            }

            return true;
        }

        /// <summary>
        /// Always throws; callers use it as a guard.
        /// </summary>
        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new HandlerNotInitedException(string.Format("{0} is not initialized.", handler.GetType()), OperationStatusInfo.DocumentBox_HandlerNotInitialized);
        }
    }
}
