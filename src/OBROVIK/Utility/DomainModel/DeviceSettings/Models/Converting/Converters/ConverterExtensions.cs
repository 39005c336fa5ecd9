/*
 * Builds XML paths for ConverterInfo.UiToApi: it walks or creates the intermediate elements and
 * always appends a new leaf holding the value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting.Converters
{
    internal static class ConverterExtensions
    {
        public static XElement AddStringValue(this XElement baseNode, IReadOnlyList<string> path, string value)
        {
            if (baseNode == null)
            {
                throw new ArgumentNullException("baseNode");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            if (path.Count == 0)
            {
                throw new ArgumentOutOfRangeException("path", "path should have at least 1 part");
            }

            var node = baseNode;
            for (int i = 0; i < path.Count - 1; i++)
            {
                // Every name takes the base node's namespace, so the path ["A","B","C"] reuses the
                // first existing A and B children, creates them if absent, and adds a new C on
                // each call.
                var name = baseNode.Name.Namespace + path[i];
                var element = node.Element(name);
                if (element == null)
                {
                    node.Add(element = new XElement(name));
                }

                node = element;
            }

            var result = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
            node.Add(result);
            return result;
        }
    }
}
