/*
 * Reads a task definition from an XML stream into a ScheduleTaskRequest. Deserialize loads the
 * whole document and rejects it unless the root is TaskDefinition and every element name is in a
 * fixed list. ApplyValues then copies each known element into the request through GetElementValue.
 * That lookup matches local names anywhere in the tree, so nesting and namespaces do not affect
 * which element is found. An element that is missing leaves its field at the default. Numeric
 * texts are parsed as Int32 and cast to their enums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace App.Tasks
{
	internal class TaskValuesXmlConverter : ITaskValuesConverter
	{
		public ScheduleTaskRequest Deserialize(Stream stream)
		{
			// TriggerDefinition is created before parsing because ApplyValues writes the trigger
			// fields into it without checking for null.
			ScheduleTaskRequest request = new ScheduleTaskRequest();
			request.TriggerDefinition = new TriggerDefinition();
			XDocument doc = XDocument.Load(stream);
			string rootName = doc.Root.Name.LocalName;
			// XDocument.Load has already thrown on malformed XML, so this check only covers
			// well-formed documents with a wrong root or unknown element names.
			bool isValid = this.IsValidDocument(doc);
			if (!isValid)
			{
				throw new XmlException("Invalid XML");
			}
			request = this.ApplyValues(doc, request);
			return request;
		}

		/// <summary>
		/// Name, Description and Persistent are applied whenever the element exists, even if it is
		/// empty. An empty Persistent element reaches Convert.ToBoolean and throws FormatException.
		/// The remaining fields are skipped when their text is empty.
		/// </summary>
		private ScheduleTaskRequest ApplyValues(XDocument xml, ScheduleTaskRequest request)
		{
			string name = this.GetElementValue(xml, "Name");
			if (name != null)
			{
				request.TaskName = name;
			}
			string description = this.GetElementValue(xml, "Description");
			if (description != null)
			{
				request.Description = description;
			}
			string persistent = this.GetElementValue(xml, "Persistent");
			if (persistent != null)
			{
				request.Persistent = System.Convert.ToBoolean(persistent);
			}
			string schedule = this.GetElementValue(xml, "Schedule");
			if (!string.IsNullOrEmpty(schedule))
			{
				// Convert.ToInt32 throws on text that is not a number. The enum cast does not
				// check for defined values, so "99" becomes (TaskTrigger)99.
				request.Schedule = (TaskTrigger)System.Convert.ToInt32(schedule);
			}
			string retries = this.GetElementValue(xml, "Retries");
			if (!string.IsNullOrEmpty(retries))
			{
				request.Retries = System.Convert.ToInt32(retries);
			}
			string interval = this.GetElementValue(xml, "RetryInterval");
			if (!string.IsNullOrEmpty(interval))
			{
				request.RetryInterval = System.Convert.ToInt32(interval);
			}
			string trackedProperty = this.GetElementValue(xml, "TrackedProperty");
			if (!string.IsNullOrEmpty(trackedProperty))
			{
				request.TriggerDefinition.PropertyName = (TrackedProperty)System.Convert.ToInt32(trackedProperty);
			}
			string trackedEvent = this.GetElementValue(xml, "TrackedEvent");
			if (!string.IsNullOrEmpty(trackedEvent))
			{
				request.TriggerDefinition.TriggerEvent = (TriggerEventType)System.Convert.ToInt32(trackedEvent);
			}
			string triggerValue = this.GetElementValue(xml, "TriggerFireValue");
			if (!string.IsNullOrEmpty(triggerValue))
			{
				request.TriggerDefinition.TriggerValue = triggerValue;
			}
			string triggerSetting = this.GetElementValue(xml, "TriggerSetting");
			if (!string.IsNullOrEmpty(triggerSetting))
			{
				request.TriggerDefinition.TriggerSetting = (TriggerSettings)System.Convert.ToInt32(triggerSetting);
			}
			string eventOccurence = this.GetElementValue(xml, "EventOccurence");
			if (!string.IsNullOrEmpty(eventOccurence))
			{
				// The nested initializers assign into the time and occurence members that the new
				// TriggerSettingsParams already holds. They do not create new objects for those
				// members.
				TriggerSettingsParams triggerParams = new TriggerSettingsParams
				{
					time = 
					{
						time = null
					},
					occurence = 
					{
						occurrence = new int?(System.Convert.ToInt32(eventOccurence))
					}
				};
				request.TriggerDefinition.TriggerParams = triggerParams;
			}
			string unresolvedTime = this.GetElementValue(xml, "UnresolvedTime");
			if (!string.IsNullOrEmpty(unresolvedTime))
			{
				// This also replaces TriggerParams, so when both elements are present
				// UnresolvedTime wins. For example, EventOccurence 3 with UnresolvedTime 60 leaves
				// time 60 and occurrence null. The text is parsed as Int32 before widening to
				// long, so values outside the int range throw OverflowException.
				TriggerSettingsParams triggerParams = new TriggerSettingsParams
				{
					time = 
					{
						time = new long?((long)System.Convert.ToInt32(unresolvedTime))
					},
					occurence = 
					{
						occurrence = null
					}
				};
				request.TriggerDefinition.TriggerParams = triggerParams;
			}
			return request;
		}

		/// <summary>
		/// Checks only the root name and the set of element names. Order, nesting, repeats and
		/// required elements are not checked, so a document holding just the root is accepted. Any
		/// element such as Foo, anywhere in the tree, makes it invalid.
		/// </summary>
		private bool IsValidDocument(XDocument xml)
		{
			List<string> xmlElements = new List<string>(new string[]
			{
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
				"UnresolvedTime"
			});
			if (xml.Root.Name.LocalName != "TaskDefinition")
			{
				return false;
			}
			// The document is written back to memory and rewound to position 0, so the XmlReader
			// walks every element from the start, in document order.
			Stream outputStream = new MemoryStream();
			xml.Save(outputStream);
			outputStream.Position = 0L;
			List<string> tagList = new List<string>();
			XmlReader xmlStream = XmlReader.Create(outputStream);
			while (xmlStream.Read())
			{
				if (xmlStream.NodeType == XmlNodeType.Element)
				{
					tagList.Add(xmlStream.LocalName);
				}
			}
			// Except is a set difference, so repeated names make no difference. The result is true
			// only when no collected name falls outside the allowed list.
			return !tagList.Except(xmlElements).Any<string>();
		}

		private string GetElementValue(XDocument xml, string elementName)
		{
			// The first match in document order is used. Value joins all descendant text, so a
			// container element would return its children's text run together.
			XElement result = xml.Descendants().Where((XElement element) => element.Name.LocalName == elementName).FirstOrDefault<XElement>();
			if (result == null)
			{
				return null;
			}
			return result.Value.ToString();
		}
	}
}
