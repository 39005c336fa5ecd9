/*
 * Loads a lazily created singleton table that maps XML element names to SNMP OID strings, read
 * from def/dev/snmp-oid.xml under ModelHandler.root. MibHandler receives the parser callbacks: a
 * snmp-oid start tag turns recording on, each element inside it stores its name and oid attribute,
 * and the closing tag turns recording off. GetOid reads the table, optionally adding an index.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace OBROVIK.AccessDevice.DeviceController
{
	
	/// <summary>   Mib Variables for SNMP
	/// </summary>
	public class Mib
	{
		
		private class MibHandler : DefaultHandler
		{
			public override void  StartElement(XmlReader reader)
			{
				lock (locker)
				{
					System.String qName = reader.Name;
					
					if ("snmp-oid".Equals(qName))
					{
						Instance.readnodes = true;
					}
				    else if (Instance.readnodes)
					{
						// A repeated element name overwrites the earlier entry, and an element
						// without an oid attribute stores null.
						Instance.snmpnode[qName] = reader.GetAttribute("oid");
					}
				}
			}
			
			public override void  EndElement(XmlReader reader)
			{
				lock (locker)
				{
					System.String qName = reader.Name;
					
					if ("snmp-oid".Equals(qName))
					{
						Instance.readnodes = false;
					}
				}
			}
			
			private System.Object locker = new System.Object();
		}
		
		private static System.Object locker = new System.Object();
		
		
		private static Mib instance = null;
		
		public static Mib Instance
		{
			get
			{
				lock (locker)
				{
					if (instance == null)
					{
						instance = new Mib();
						// init runs after instance is assigned, so the handler's calls to Instance
						// during parsing reach this object through the reentrant lock. If parsing
						// throws, instance is cleared so the next call retries.
						try
						{
							instance.init();
						}
						catch
						{
							instance = null;
							throw;
						}
					}
					return instance;
				}
			}
			
		}
		
		private bool readnodes;
		private System.Collections.Hashtable snmpnode;
		
		
		private void  init()
		{
			snmpnode = Hashtable.Synchronized(new System.Collections.Hashtable());
			
			CreateParser parser = new CreateParser(new MibHandler());
			String filePath = Path.Combine(ModelHandler.root, "def", "dev", "snmp-oid.xml");
			parser.Parse(filePath);
		}
		
		public virtual System.String GetOid(System.String node, int index)
		{
			// If node maps to "a.b" and index is 2, the result is "a.b.2"; an unknown node gives
			// null.
			System.String res = (System.String) snmpnode[node];
			if (res != null)
				return res + "." + System.Convert.ToString(index);
			else
			    return null;
		}
		
		public virtual System.String GetOid(System.String node)
		{
			return (System.String) snmpnode[node];
		}
	}
}
