/*
 * Copies an XElement into a new XmlDocument through its reader and returns that document's root
 * element, owned by the new document.
 */
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;


namespace OBROVIK.Utility.Common.Common
{
    public static class XmlExtensionMethods
    {
        public static XmlElement ToXmlElement(this XElement el)
        {
            XmlDocument xd = new XmlDocument();

            xd.Load(el.CreateReader());

            return xd.DocumentElement;
        }
    }
}
