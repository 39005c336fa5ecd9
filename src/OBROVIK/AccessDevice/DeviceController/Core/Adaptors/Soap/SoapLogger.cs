/*
 * Writes SOAP XML to the debug log under a title. The text is parsed, rebuilt without namespaces
 * and passed through LogProtector before logging. If parsing fails, the raw text is protected and
 * logged instead.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    internal static class SoapLogger
    {
        /// <summary>
        /// Entries are logged under the SoapClientService category, not this class.
        /// </summary>
        private static readonly ILogger<SoapClientService> logger = Logger.Create<SoapClientService>();

        public static void LogXml(string title, string xml, SaveOptions saveOptions = SaveOptions.None)
        {
            string text;
            try
            {
                text = LogProtector.Protect(RemoveAllNamespaces(XElement.Parse(xml)).ToString(saveOptions));
            }
            catch (Exception e)
            {
                logger.LogDebug("LogXml error", e);
                // The fallback still goes through LogProtector.
                text = LogProtector.Protect(xml);
            }
            logger.LogDebug(title + "\r\n" + text + "\r\n");
        }

        private static XElement RemoveAllNamespaces(XElement xmlDocument)
        {
            try
            {
                // Leaf elements keep their value and any attribute whose local name lacks "xmlns".
                // Elements with children are rebuilt from stripped children only, dropping their
                // own attributes and any mixed text.
                if (!xmlDocument.HasElements)
                {
                    var element = new XElement(xmlDocument.Name.LocalName);
                    element.Value = xmlDocument.Value;

                    foreach (var attribute in xmlDocument.Attributes())
                        if (!attribute.Name.LocalName.Contains("xmlns"))
                            element.Add(attribute);

                    return element;
                }
                return new XElement(xmlDocument.Name.LocalName, xmlDocument.Elements().Select(el => RemoveAllNamespaces(el)));
            }
            catch (Exception e)
            {
                logger.LogDebug("RemoveAllNamespaces error", e);
                // On failure the element is returned unchanged, namespaces included.
                return xmlDocument;
            }
        }
    }
}
