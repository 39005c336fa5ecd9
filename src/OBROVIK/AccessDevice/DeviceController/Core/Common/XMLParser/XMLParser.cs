/*
 * Streams an XML document from a path or URI through a pluggable handler and returns the handler's
 * table. CreateParser reads nodes in document order and passes start elements, text and end
 * elements to the DefaultHandler callbacks. Subclasses override those callbacks to fill
 * parsedTableFromXML, which GetResult hands back.
 */
using System.IO;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Core.Common.XMLParser
{
    public class DefaultHandler 
    {
        /// <summary>
        /// It is never cleared, so a handler reused for a second parse still holds entries from the
        /// first.
        /// </summary>
        protected System.Collections.Hashtable parsedTableFromXML = new System.Collections.Hashtable();

        public virtual void StartElement (System.Xml.XmlReader reader)
        {
        }

        public virtual void EndElement (System.Xml.XmlReader reader)
        {
        }

        public virtual void Characters (string s)
        {
        }

        public System.Collections.Hashtable GetResult()
        {
            return parsedTableFromXML;
        }
    }

    public class CreateParser
    {
        private DefaultHandler handler;
        public CreateParser(DefaultHandler parser){
            this.handler = parser;
        }

        public System.Collections.Hashtable Parse(string url){
            var xmlReaderSetting = new System.Xml.XmlReaderSettings();
            // With Ignore, a DTD is skipped rather than rejected with an exception as under the
            // default Prohibit.
            xmlReaderSetting.DtdProcessing = System.Xml.DtdProcessing.Ignore;
            using (XmlReader reader = System.Xml.XmlReader.Create(url, xmlReaderSetting))
            {
            while (reader.Read())
            {
                // Other node types, such as CDATA, comments and whitespace, are skipped.
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        handler.StartElement(reader);
                       break;

                    case XmlNodeType.Text:
                        handler.Characters(reader.Value);
                        break;

                    case XmlNodeType.EndElement:
                        handler.EndElement(reader);
                        break;
                }
            }
            }
            // The reader is disposed on leaving the block above, which closes the underlying stream.
            return handler.GetResult();
        }
    }
}
