/*
 * Reads Conf/SnmpOid.xml into a map from element name to that element's oid attribute. After Init
 * has loaded the document, GetOids takes the first snmp-oid element and walks all of its
 * descendants depth first, filling a single dictionary.
 */
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.HyPASController.ModelHandling
{
    internal class UserMibHandler : BaseHandler
    {
        const string OID = "oid";

        public UserMibHandler()
        {
            HANDLER_FILENAME = System.IO.Path.Combine("Conf", "SnmpOid.xml");
        }

        /// <summary>
        /// Collects the names of the elements below the snmp-oid element
        /// together with their oid attributes.
        /// </summary>
        /// <returns>The names mapped to their oids or null if there's no snmp-oid element</returns>
        public Dictionary<string, string> GetOids() {
            Dictionary<string, string> result = null;
            if (document == null) { ThrowNotInitedException(this); }

            // Only the first snmp-oid element in the document is used.
            XmlNode node = document.GetElementsByTagName("snmp-oid").Item(0);
            if(node != null)
            {
                result = new Dictionary<string, string>();
                result = GetOids(node, result);
            }
            return result;
        }

        /// <summary>
        /// Each entry is added before its children are visited, so &lt;a oid="1"&gt;&lt;b
        /// oid="2"/&gt;&lt;/a&gt; yields a→1 and then b→2. Keys are bare element names from every
        /// level, so a name repeated anywhere makes Dictionary.Add throw ArgumentException. Every
        /// non-comment child needs an oid attribute.
        /// </summary>
        private Dictionary<string, string> GetOids(XmlNode node, Dictionary<string, string> result) {
            XmlNodeList nodes = node.ChildNodes;
            if(nodes != null)
            {
                foreach (XmlNode child in nodes)
                {
                    if (child.NodeType != XmlNodeType.Comment)
                    {
                        string key = child.Name;
                        string value = child.Attributes[OID].Value;
                        result.Add(key, value);

                        if (child.HasChildNodes)
                        {
                            result = GetOids(child, result);
                        }
                    }
                }
            }
            return result;
        }
    }
}
