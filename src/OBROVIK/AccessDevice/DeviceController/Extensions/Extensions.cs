/*
 * Adds a helper that returns the direct children of an XML node whose Name exactly matches the
 * given text, in document order. Deeper descendants are not searched.
 */
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Extensions
{
    public static class Extensions
    {
        public static List<XmlNode> SelectNodes(this XmlNode nodeList, string childNodeName)
        {
            List<XmlNode> nodes = new List<XmlNode>();

            for (int i = 0; i < nodeList.ChildNodes.Count; i++)
            {
                // The match uses the qualified name, including any prefix, and is case-sensitive.
                if (nodeList.ChildNodes[i].Name == childNodeName)
                {
                    nodes.Add(nodeList.ChildNodes[i]);
                }
            }

            return nodes;
        }
    }
}
