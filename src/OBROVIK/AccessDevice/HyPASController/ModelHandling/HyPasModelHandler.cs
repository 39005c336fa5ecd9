/*
 * Collects the model names listed in its XML config file under Conf. The constructor loads that
 * file through BaseHandler.Init and gathers the name attribute of each model element into one
 * list. Every ParseHandlerFile call appends to the same list without clearing it, so parsing the
 * same document again adds each name again.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OBROVIK.AccessDevice.HyPASController.ModelHandling
{
    internal sealed class HyPasModelHandler : BaseHandler
    {
        private readonly List<string> soapProtocolSupportModels = new List<string>();

        public const string Xpath = "model-list//model";
        public const string NameAttribute = "name";

        public IList<string> SoapProtocolSupportModels
        { get { return soapProtocolSupportModels; } }


        public HyPasModelHandler()
        {
            HANDLER_FILENAME = Path.Combine("Conf", "HyPAS_KM-WSDL_ReadyModels.xml");

            if (Init())
            {
                ParseHandlerFile(document);
            }
        }

        public bool ParseHandlerFile()
        {
            // Here HANDLER_FILENAME is opened relative to the current working directory, whereas
            // Init resolves it against the entry assembly's directory.
            return ParseHandlerFile(HANDLER_FILENAME);
        }

        public bool ParseHandlerFile(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            FileStream stream = File.OpenRead(path);
            xmlDoc.Load(stream);

            return ParseHandlerFile(xmlDoc);
        }

        public bool ParseHandlerFile(XmlDocument xmlDocument)
        {
            bool result = false;
            // A null argument falls back to the document Init loaded; model elements are matched
            // by tag name at any depth.
            XmlNodeList xmlNodes = (xmlDocument ?? document).GetElementsByTagName("model");
            if (xmlNodes != null && xmlNodes.Count > 0)
            {
                foreach (XmlElement xmlElement in xmlNodes)
                {
                    XmlAttribute xmlAttribute = xmlElement.Attributes[NameAttribute];

                    // Elements without a non-empty name attribute are skipped; the result is true
                    // only if at least one name was added.
                    if(xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
                    { 
                        soapProtocolSupportModels.Add(xmlAttribute.Value);
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
