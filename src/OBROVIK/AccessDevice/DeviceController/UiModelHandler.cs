/*
 * Answers per-model UI questions: the access level of a property, its supported type, the
 * parameter lists and positions for a type, and the option flag for a set of options. Each answer
 * is drawn from XML files under the root folder. A single lazily created instance holds the
 * caches. Per-model UI tables and option flag tables are parsed on first use and kept by file
 * name. The two shared parameter tables are parsed once, when first needed, by handlers that write
 * straight into this instance's fields as the parser feeds them elements and text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using OBROVIK.AccessDevice.DeviceController.Core.Common;
using OBROVIK.AccessDevice.DeviceController.Core.Common.XMLParser;
using System.Xml;
using System.Text;

namespace OBROVIK.AccessDevice.DeviceController
{
	public class UiModelHandler:ModelHandler
	{
		public const string RW = "ReadWrite";
		public const string RO = "ReadOnly";
		public const string NA = "NotSupported";
		/// <summary>
		/// The single instance; getUiModelHandler creates it on first call with no locking, so two
		/// threads racing the first call could each build one.
		/// </summary>
		private static UiModelHandler instance;
		
		private Hashtable supportedParameterTable;
		private Hashtable supportedParameterPosTable;
		private Hashtable loadedUiSupportedTableList;
		private Hashtable loadedOptionFlagTableList;
        private static string PRESENTATION_FOLDER_PATH = Path.Combine("def", "prs");
        private static string OPTIONFLAG_FOLDER_PATH = Path.Combine("def", "3d");
        
		private UiModelHandler()
		{
							
			// The base setup, operator names and model table have to load before any lookup,
			// because every getter starts from getLogic or getModel.
			init();
			loadOperatorName();
			loadModelTable();
			loadedUiSupportedTableList = Hashtable.Synchronized(new Hashtable(1));
			loadedOptionFlagTableList = Hashtable.Synchronized(new Hashtable(1));
		}
		
		public static UiModelHandler getUiModelHandler()
		{
			if (instance == null)
				instance = new UiModelHandler();
			return instance;
		}
		
		/// <summary>
		/// Turns the logic's access code into a display string: "na", "rw" and "ro" map to
		/// NotSupported, ReadWrite and ReadOnly; any other code, or no logic for the property,
		/// gives null. A null access code would throw on Equals.
		/// </summary>
		public virtual string getUiAttribute(int propID, string modelName)
		{
			Logic logic = getLogic(propID, modelName);
			if (logic == null)
				return null;
			string access = logic.Access;
			if (access.Equals("na"))
				return NA;
			else if (access.Equals("rw"))
				return RW;
			else if (access.Equals("ro"))
				return RO;
			else
				return null;
		}
		
		public virtual string getUiWsdlAttribute(int propID, string modelName)
		{
			Logic logic = getLogic(propID, modelName);
			if (logic == null)
				return null;
			string access = logic.WsdlAccess;
			if (access.Equals("na"))
				return NA;
			else if (access.Equals("rw"))
				return RW;
			else if (access.Equals("ro"))
				return RO;
			else
				return null;
		}

	    /// <summary>
	    /// SAX-style handler that collects id to type pairs from every element nested inside a
	    /// supported-list element.
	    /// </summary>
	    private class UiSupportedHandler : DefaultHandler
	    {
	        private void InitBlock(UiModelHandler enclosingInstance)
	        {
	            this.enclosingInstance = enclosingInstance;
	        }

	        public virtual string Filename
	        {
	            get { return filename; }

	        }

	        public virtual Hashtable UiSupportedTable
	        {
	            get { return uiSupportedTable; }

	        }

	        private UiModelHandler enclosingInstance;
	        private string filename;
	        private bool readUISupported;
	        private Hashtable uiSupportedTable;

            public UiModelHandler Enclosing_Instance
	        {
	            get { return enclosingInstance; }
	        }

	        public UiSupportedHandler(UiModelHandler enclosingInstance, string filename)
	        {
                InitBlock(enclosingInstance);
	            // Example: filename "m200" becomes def/prs/ui_m200.xml, relative to the root
	            // folder the caller adds.
	            var stringBuilder = new StringBuilder("ui_").Append(filename).Append(".xml");
	            this.filename = Path.Combine(PRESENTATION_FOLDER_PATH, stringBuilder.ToString());
	            uiSupportedTable = Hashtable.Synchronized(new Hashtable());
	        }

            /// <summary>
            /// This constructor leaves filename and the table null, so a handler built with it
            /// cannot be parsed or queried.
            /// </summary>
            public UiSupportedHandler(UiModelHandler enclosingInstance)
	        {
	            InitBlock(enclosingInstance);
	        }

		    public override void  EndElement(XmlReader reader)
		    {
		        if (reader.Name.Equals("supported-list"))
		        {
		            readUISupported = false;
		        }
		    }
		    public override void StartElement(XmlReader reader)
		    {
		        if (reader.Name.Equals("supported-list"))
		        {
		            readUISupported = true;
		        }
		        else if (readUISupported)
		        {
		            // Every element inside the list adds an entry whether or not it has these
		            // attributes; a repeated id overwrites the earlier type.
		            uiSupportedTable[reader.GetAttribute("id")] = reader.GetAttribute("type");
		        }
		    }
		}

        /// <summary>
        /// Handler that fills the enclosing instance's supportedParameterTable with a list of value
        /// texts for each property type attribute.
        /// </summary>
        private class SupportedParamHandler : DefaultHandler
		{
			private void  InitBlock(UiModelHandler enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public virtual string Filename
			{
				get
				{
					return SUPPORTED_PARAM_FILENAME;
				}
				
			}

		    private string SUPPORTED_PARAM_FILENAME = Path.Combine(PRESENTATION_FOLDER_PATH, "SupportedParameter.xml");
			private UiModelHandler enclosingInstance;
			private bool readValue;
			private string type;
			private ArrayList paramList;

            public UiModelHandler Enclosing_Instance
            {
                get { return enclosingInstance; }
            }
			
			public SupportedParamHandler(UiModelHandler enclosingInstance)
			{
				InitBlock(enclosingInstance);
				// Creating the handler replaces the shared table with an empty one, which is what
				// stops getSupportedParameter from parsing a second time.
				Enclosing_Instance.supportedParameterTable = Hashtable.Synchronized(new Hashtable());
			}

            

            public override void EndElement(XmlReader reader)
			{
				if (reader.Name.Equals("property"))
				{
					// The list is stored when the property closes, under its type attribute as
					// written in the file. Lookups build the key as propID followed by the
					// supported type, e.g. 12 and "Tray" give "12Tray", so the file's type
					// attributes must be written in that joined form.
					Enclosing_Instance.supportedParameterTable[type] = paramList;
					readValue = false;
				}
			}
			
			public override void StartElement(XmlReader reader)
			{
                string name = reader.Name;

                if (name.Equals("property"))
				{
					type = reader.GetAttribute("type");
					paramList = ArrayList.Synchronized(new ArrayList(10));
					return ;
				}
				else if (name.Equals("value"))
				{
					readValue = true;
					return ;
				}
			}
			
			public override void  Characters(string s)
			{
				if (readValue)
				{
					// Only the first text chunk after a value start tag is kept; readValue is
					// cleared so later chunks are ignored.
					paramList.Add(s);
					readValue = false;
				}
			}
		}

        /// <summary>
        /// Handler that maps each property type attribute to a dictionary of value name to integer
        /// position.
        /// </summary>
        private class SupportedParamPosHandler : DefaultHandler
        {
            private void InitBlock(UiModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            public virtual string Filename
            {
                get { return SUPPORTED_PARAM_FILENAME; }
            }

            private string SUPPORTED_PARAM_FILENAME = Path.Combine(PRESENTATION_FOLDER_PATH, "SupportedParameterPositions.xml");
            private UiModelHandler enclosingInstance;

            private string type;
            private Dictionary<string, int> paramDic;

            public UiModelHandler Enclosing_Instance
            {
                get { return enclosingInstance; }
            }

            public SupportedParamPosHandler(UiModelHandler enclosingInstance)
            {
                InitBlock(enclosingInstance);
                Enclosing_Instance.supportedParameterPosTable = Hashtable.Synchronized(new Hashtable());
            }

            public override void EndElement(XmlReader reader)
            {
                if (reader.Name.Equals("property"))
                {
                    Enclosing_Instance.supportedParameterPosTable[type] = paramDic;
                }
            }

            public override void StartElement(XmlReader reader)
            {
                string name = reader.Name;

                if (name.Equals("property"))
                {
                    type = reader.GetAttribute("type");
                    paramDic = new Dictionary<string, int>();
                    return;
                }
                else if (name.Equals("value"))
                {
                    string param = reader.GetAttribute("name");
                    string index = reader.GetAttribute("index");
                    int intIdx;
                    // Values whose index attribute is missing or not an integer are skipped, and a
                    // repeated name keeps the last index.
                    if (int.TryParse(index, out intIdx))
                    {
                        paramDic[param] = intIdx;
                    }
                }
            }
            public override void Characters(string s)
            {
            }
        }
		
		/// <summary>
		/// Looks up the property in the UI table named by the model's UiFile, parsing and caching
		/// that file on a miss. Property IDs are keyed as decimal text, so 42 is looked up as "42";
		/// an unknown ID gives null.
		/// </summary>
		public virtual string getSupportedType(int propID, string modelName)
		{
			string filepath = getModel(modelName).UiFile;
			
			Hashtable uiHashTable = (Hashtable) loadedUiSupportedTableList[filepath];
			if (uiHashTable == null)
			{
				uiHashTable = loadUiSupportedTable(filepath);
			}
			return (string) uiHashTable[Convert.ToString(propID)];
		}
		
		public  virtual ArrayList getSupportedParameter(int propID, string supportedType)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append(propID);
			str.Append(supportedType);
			
			if (supportedParameterTable == null)
			{
                // The table is parsed once for the whole process; if the file is absent or empty,
                // later calls keep finding an empty table and return null.
                SupportedParamHandler handler = new SupportedParamHandler(this);
                
                CreateParser par = new CreateParser(handler);
                
                string fullPath = Path.Combine(root, handler.Filename);
                if (fullPath != null)
                {
                    par.Parse(fullPath);
                }
			}
			if ((!supportedParameterTable.Contains(str.ToString())) || (supportedParameterTable[str.ToString()] == null))
			{
			    return null;
			}
			// A copy is returned so callers can change the list without altering the cached table.
			return new ArrayList((ArrayList) supportedParameterTable[str.ToString()]);
		}

        public virtual Dictionary<string, int> getSupportedParameterPosition(int propID)
        {
            if (supportedParameterPosTable == null)
            {
                SupportedParamPosHandler handler = new SupportedParamPosHandler(this);

                CreateParser par = new CreateParser(handler);

               
                string fullPath = Path.Combine(root, handler.Filename);
                if (fullPath != null)
                {
                    par.Parse(fullPath);
                }
            }
            // Property IDs are keyed as their decimal text here, without a supported type
            // appended, unlike getSupportedParameter.
            if ((!supportedParameterPosTable.Contains(propID.ToString())) || (supportedParameterPosTable[propID.ToString()] == null))
            {
                return null;
            }
            return new Dictionary<string, int>((Dictionary<string, int>)supportedParameterPosTable[propID.ToString()]);
        }
		
		private Hashtable loadUiSupportedTable(string fileName)
		{
			UiSupportedHandler handler = new UiSupportedHandler(this, fileName);
			CreateParser par = new CreateParser(handler);
			
			string fullPath = Path.Combine(root, handler.Filename);
			if (fullPath != null)
			{
				par.Parse(fullPath);
			}
			
			Hashtable hash = handler.UiSupportedTable;
			// The cache key is the short name from the model, not the full path, matching the
			// lookup in getSupportedType.
			loadedUiSupportedTableList[fileName] = hash;
			return hash;
		}
		
		public virtual int getVenderID(string modelName)
		{
			return getModel(modelName).Vid;
		}
		
		public virtual int getModelID(string modelName)
		{
			return getModel(modelName).Mid;
		}
		
		/// <summary>
		/// Returns the option flag for an exact set of options, or -1 when the model has no flag
		/// file or no pattern matches.
		/// </summary>
		public virtual  int getOptionFlag(ArrayList optionList, string modelName)
		{
			string filepath = getModel(modelName).FlagFile;
			if (filepath == null)
				return -1;
			
			Hashtable optionTable = (Hashtable) loadedOptionFlagTableList[filepath];
			if (optionTable == null)
				optionTable = loadOptionFlagTable(filepath);
				
			// The request is sorted with PF entries reversed, while stored patterns keep their
			// file order. For example, a request ["PF-740", "B", "A", "PF-730"] becomes [A, B,
			// PF-730, PF-740], but the same id in the file is stored as [A, B, PF-740, PF-730].
			ArrayList sortedOptionList = OptionFlagHandler.SortOptions(optionList, true);
			// The keys are scanned and compared element by element because ArrayList keys hash and
			// compare by reference, so a fresh list cannot find a stored one directly. Hashtable
			// order is unspecified, so if two patterns are equal, either may win.
			foreach (ArrayList op in optionTable.Keys)
			{
			    if (op.Count != optionList.Count)
			    {
			        continue;
			    }

			    bool same = true;
			    for (int i = 0; i < op.Count; i++)
			    {
			        if (!op[i].Equals(sortedOptionList[i]))
			        {
			            same = false;
			            break;
			        }
			    }
			    if (same)
			    {
			        return (int)optionTable[op];
			    }
			}
			if (optionTable[sortedOptionList] != null)
			{
				return (int) optionTable[sortedOptionList];
			}
			else
			{
				return - 1;
			}
		}

		private Hashtable loadOptionFlagTable(string fileName)
		{
			OptionFlagHandler handler = new OptionFlagHandler(this, fileName);
			CreateParser par = new CreateParser(handler);

			string fullPath = Path.Combine(root, handler.Filename);
			if (fullPath != null)
			{
				par.Parse(fullPath);
			}

			Hashtable hash = handler.OptionFlagTable;
			// Cached under the short flag file name so later calls for any model sharing that file
			// reuse it.
			loadedOptionFlagTableList[fileName] = hash;
			return hash;
		}
        
		private class OptionFlagHandler:DefaultHandler
		{
			private void  InitBlock(UiModelHandler enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public virtual string Filename
			{
				get
				{
					return filename;
				}
				
			}
			public virtual Hashtable OptionFlagTable
			{
				get
				{
					return optionFlagTable;
				}
				
			}
			private UiModelHandler enclosingInstance;
			private string filename;
			
			private Hashtable optionFlagTable;
			public UiModelHandler Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public OptionFlagHandler(UiModelHandler enclosingInstance, string filename)
			{
				InitBlock(enclosingInstance);
				// Example: filename "opt1" becomes def/3d/fg_opt1.xml under the root folder.
				var stringBuilder = new StringBuilder("fg_").Append(filename).Append(".xml");
                this.filename = Path.Combine(OPTIONFLAG_FOLDER_PATH, stringBuilder.ToString());
				optionFlagTable = Hashtable.Synchronized(new Hashtable());
			}

            public override void EndElement(XmlReader reader)
			{
			}
			
			public override void StartElement(XmlReader reader)
			{
                // Every element except the pattern-list wrapper is read as a pattern. Its id is
                // split on "_", the parts are sorted, and the option attribute is parsed as
                // hexadecimal, e.g. "1A" stores 26.
                if (!reader.Name.Equals("pattern-list"))
				{
					Tokenizer st = new Tokenizer(reader.GetAttribute("id"), "_");
					ArrayList optionList = ArrayList.Synchronized(new ArrayList(st.Count));
					while (st.HasMoreTokens())
						optionList.Add(st.NextToken());
					
					optionList =SortOptions(optionList, false);
					optionFlagTable[optionList] = Convert.ToInt32(reader.GetAttribute("option"), 16);
				}
			}
			/// <summary>
			/// Sorts the non-PF options in ascending order and appends any "PF-730" or "PF-740"
			/// after them. With isOppositePfOrder true, each PF entry is inserted at the front of
			/// its group, which reverses their input order. Example: [PF-730, X, PF-740] gives [X,
			/// PF-740, PF-730] when the flag is true and [X, PF-730, PF-740] when it is false.
			/// </summary>
			public static ArrayList SortOptions(ArrayList options, bool isOppositePfOrder)
			{
				ArrayList tmpArray = new ArrayList();
								
				ArrayList versionfree = new ArrayList();
                foreach (string str in options)
				{
                    if (str == "PF-730" || str == "PF-740")
					{
						if (isOppositePfOrder)
						{
							tmpArray.Insert(0, str);
						}
						else
						{
							tmpArray.Add(str);
						}
					}
					else
					{
						versionfree.Add(str);
					}
				}
				versionfree.Sort();
				versionfree.AddRange(tmpArray);

                return versionfree;
			}
        }
	}
}
