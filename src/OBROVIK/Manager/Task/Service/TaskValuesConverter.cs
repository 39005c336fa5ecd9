/*
 * Reads an XML task definition from a stream into a ScheduleTaskRequest. The public Deserialize
 * loads the document and checks that the root is TaskDefinition and that every element name
 * belongs to a fixed list. If the check passes, it hands the document to the private overload,
 * which reads each known field. Each field is found by searching the whole document for the first
 * element with that local name. A missing element leaves its field at the default. Numeric fields
 * are parsed with Convert.ToInt32, and most of them are cast to enums.
 */
using System;
using System.IO;
using System.Linq;
using OBROVIK.Manager.Task.Service.Abstract;
using System.Xml;
using System.Xml.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System.Collections.Generic;

namespace OBROVIK.Manager.Task.Service
{
    class TaskValuesConverter : ITaskValuesConverter
    {
        public ScheduleTaskRequest Deserialize(Stream stream)
        {
            ScheduleTaskRequest outResult = new ScheduleTaskRequest();
            // Created up front so the trigger fields below can be assigned without a null check.
            outResult.TriggerDefinition = new TriggerDefinition();
            // Malformed XML throws from Load, before validation runs.
            XDocument doc = XDocument.Load(stream);
            String rootNode = doc.Root.Name.LocalName;

            // A valid document only has known names; it need not contain any of them.
            if (!ValidateXML(doc))
            {
                throw new XmlException("Invalid XML");
            }

            outResult = Deserialize(doc, outResult);
            return outResult;
        }

        private ScheduleTaskRequest Deserialize(XDocument doc, ScheduleTaskRequest outResult)
        {
            String nodeValue = getNodeValue(doc, "Name");
            // Name, Description and Persistent are set whenever the element exists, even if it is
            // empty. An empty Persistent makes Convert.ToBoolean throw FormatException.
            if (nodeValue != null) outResult.TaskName = nodeValue;
            nodeValue = getNodeValue(doc, "Description");
            if (nodeValue != null) outResult.Description = nodeValue;
            nodeValue = getNodeValue(doc, "Persistent");
            if (nodeValue != null) outResult.Persistent = Convert.ToBoolean(nodeValue);

            nodeValue = getNodeValue(doc, "Schedule");
            // Enum casts are not range-checked, so "99" becomes TaskTrigger value 99. Non-numeric
            // text throws FormatException.
            if (!string.IsNullOrEmpty(nodeValue)) outResult.Schedule = (TaskTrigger)Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "Retries");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.Retries = Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "RetryInterval");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.RetryInterval = Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "TrackedProperty");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.TriggerDefinition.PropertyName = (TrackedProperty)Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "TrackedEvent");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.TriggerDefinition.TriggerEvent = (TriggerEventType)Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "TriggerFireValue");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.TriggerDefinition.TriggerValue = nodeValue;
            nodeValue = getNodeValue(doc, "TriggerSetting");
            if (!string.IsNullOrEmpty(nodeValue)) outResult.TriggerDefinition.TriggerSetting = (TriggerSettings)Convert.ToInt32(nodeValue);
            nodeValue = getNodeValue(doc, "EventOccurence");
            if (!string.IsNullOrEmpty(nodeValue))
            {
                TriggerSettingsParams tsParms = new TriggerSettingsParams();
                tsParms.time.time = null;
                tsParms.occurence.occurrence = Convert.ToInt32(nodeValue);
                outResult.TriggerDefinition.TriggerParams = tsParms;
            }
            // Read after EventOccurence, so when both are present, the time params replace the
            // occurrence params.
            nodeValue = getNodeValue(doc, "UnresolvedTime");
            if (!string.IsNullOrEmpty(nodeValue))
            {
                TriggerSettingsParams tsParms = new TriggerSettingsParams();
                tsParms.time.time = Convert.ToInt32(nodeValue);
                tsParms.occurence.occurrence = null;
                outResult.TriggerDefinition.TriggerParams = tsParms;
            }
            return outResult;
        }

        private bool ValidateXML(XDocument doc)
        {
            List<string> validNodeNames = new List<string>(new string[]{
            "TaskDefinition",
            "Task",
            "Name",
            "Description",
            "Persistent",
            "Schedule",
            "Retries",
            "RetryInterval",
            "TriggerDefinition",
            "TrackedProperty",
            "TrackedEvent",
            "TriggerFireValue",
            "TriggerSetting",
            "EventOccurence",
            "UnresolvedTime"});
            // Root name is compared by local name, so a namespace on it is accepted.
            if (doc.Root.Name.LocalName != "TaskDefinition") return false;
            // The document is written out and read back so XmlReader can walk every element at any
            // depth and collect its local name.
            Stream stream = new MemoryStream();
            doc.Save(stream);
            stream.Position = 0;
            List<string> allNodeNames = new List<string>();

            XmlReader reader = XmlReader.Create(stream);
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    allNodeNames.Add(reader.LocalName);
            }

            // Any name missing from the list fails validation, while repeated valid names pass.
            // For example, an extra <Owner> element makes the whole document invalid.
            IEnumerable<string> difference = allNodeNames.Except(validNodeNames);
            return !difference.Any();
        }

        private string getNodeValue(XDocument doc, string nodeName)
        {
            // Descendants searches at any depth and takes the first match in document order. Value
            // joins the text of all nested nodes.
            var _target = doc.Descendants().Where(z => z.Name.LocalName == nodeName).FirstOrDefault();
            if (_target == null) return null;
            else return _target.Value.ToString();
        }
    }
}
