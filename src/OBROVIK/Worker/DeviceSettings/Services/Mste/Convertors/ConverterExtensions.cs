/*
 * Adds a new element at the end of a path of element names below a base XElement and returns the
 * added element. Missing intermediate elements are created on the way, and every name takes the
 * base element's namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste.Convertors
{
    internal static class ConverterExtensions
    {
        public static XElement AddStringValue(this XElement baseNode, IReadOnlyList<string> path, string value = null)
        {
            if (baseNode == null) throw new ArgumentNullException(nameof(baseNode));
            if (path == null) throw new ArgumentNullException(nameof(path));
            if (path.Count == 0) throw new ArgumentOutOfRangeException(nameof(path), "path should have at least 1 part");

            var targetElement = baseNode;

            // Every part but the last is a container, and the first existing child with that name
            // is reused. For path ["A","B"] under a root that already has A, B goes inside that A.
            for (var i = 0; i < path.Count - 1; i++)
            {
                var elementName = baseNode.Name.Namespace + path[i];
                var childElement = targetElement.Element(elementName);

                if (childElement == null)
                {
                    //cant find element with name from path
                    childElement = new XElement(elementName);
                    targetElement.Add(childElement);
                }

                targetElement = childElement;
            }

            // The last part is always a new element, even when a sibling with that name exists. A
            // null value leaves it empty.
            var addedElement = new XElement(baseNode.Name.Namespace + path[path.Count - 1], value);
            targetElement.Add(addedElement);

            return addedElement;
        }
    }
}
