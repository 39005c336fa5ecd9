/*
 * Loads XML definition files from a def folder beside the assembly and answers lookups by model
 * name and property id from one lazily built, lock-guarded instance. On first use, init reads
 * operator names and the model group table, then parses the logic tables for the JALROVIK and
 * GENERIC models ahead of time. Later logic tables, data tables and paper size tables are parsed
 * on first request and cached. The nested handler classes are callbacks for CreateParser, keeping
 * element flags between StartElement, Characters and EndElement. A model name missing from the
 * model table is resolved through the brand mapping file, and GENERIC is the final fallback.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Xml;

using OBROVIK.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>Class to load DeviceController Data file.</summary>
    /// <remarks>
    /// Data file is XML Format.
    /// Via ModelHandler, any object can get the Logic Type of a given ModelName.
    /// </remarks>
    public class ModelHandler
    {
        /// <summary>
        /// Directory of the loaded assembly; every definition path is combined with it, so files
        /// resolve from the install location rather than from the working directory.
        /// </summary>
        static public string root = Path.GetDirectoryName(typeof(ModelHandler).GetTypeInfo().Assembly.Location);
        /// <summary>
        /// Set once inside getModelHandler under locker; it is assigned before init runs.
        /// </summary>
        private static ModelHandler instance;
        /// <summary>
        /// Relative folder for Operator.xml, ModelGroup.xml, PaperSize.xml, td_ data tables and the
        /// brand map; logic files live under def/dev instead.
        /// </summary>
        protected static string COMMON_FOLDER_PATH = Path.Combine("def", "common");

        /// <summary>
        /// Guards only the creation and init of the shared instance, not later lookups.
        /// </summary>
        private static object locker = new object();

        // Static Variables
        private const string OPERATOR_PACKAGE_NAME = @"OBROVIK.AccessDevice.DeviceController.Operators.";

        /// <summary>
        /// Model key whose logic table init parses ahead of time, if ModelGroup.xml defines it.
        /// </summary>
        protected const string MODEL_JALROVIK = @"JALROVIK";
        /// <summary>
        /// Model key used by getModel when the name is null or cannot be resolved, and also parsed
        /// ahead of time by init.
        /// </summary>
        protected const string MODEL_GENERIC = @"GENERIC";
        protected const int MH_FILE_NOT_FOUND = 0x1010001;
        protected const int MH_INSTANCE_NOT_FOUND = 0x1010002;
        protected const int MH_INVALID_PARAMETER = 0x2010003;

        /// <summary>
        /// Maps the id attribute text from Operator.xml to an operator name; getOperatorName looks
        /// ids up as decimal strings, so entries match only when written that way in the file.
        /// </summary>
        private Hashtable operatorNameList;

        // handler for some xml
        /// <summary>Class of DefaultHandler Operator.xml</summary>
        public class OperatorHandler : DefaultHandler
        {
            /// <summary>
            /// Path relative to root; loadOperatorName combines the two.
            /// </summary>
            virtual public string FileName
            {
                get
                {
                    return OPERATOR_FILENAME;
                }
            }

            private static string OPERATOR_FILENAME = Path.Combine(COMMON_FOLDER_PATH, "Operator.xml");
            /// <summary>
            /// True only between the opening and closing op-list tags, so elements outside that
            /// list are not recorded.
            /// </summary>
            private bool readNodes;

            /// <summary>
            /// Closing op-list stops recording; other end tags are ignored.
            /// </summary>
            public override void EndElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals("op-list"))
                {
                    readNodes = false;
                }
            }

            /// <summary>
            /// The op-list element itself carries no entry, so it only switches recording on and
            /// returns.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals("op-list"))
                {
                    readNodes = true;
                    return;
                }

                if (readNodes)
                {
                    String name = reader.GetAttribute("name");
                    String id = reader.GetAttribute("id");
                    // Writes through getModelHandler while init is still running; this works
                    // because the instance is assigned before init and the lock is re-entrant for
                    // the same thread. A repeated id overwrites the earlier name, and a missing id
                    // attribute gives a null key, which Hashtable rejects.
                    getModelHandler().operatorNameList[id] = name;
                }
            }
        }// End Of Class OperatorHandler

        /// <summary>
        /// Turns each model element of ModelGroup.xml into a Model, fills its file names from child
        /// element text, and stores it in the enclosing modelTable when the model element closes.
        /// </summary>
        protected class ModelGroupHandler : DefaultHandler
        {
            private void InitBlock(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            /// <summary>
            /// Path relative to root; loadModelTable combines the two.
            /// </summary>
            virtual public string FileName
            {
                get
                {
                    return MODEL_GROUP_FILENAME;
                }

            }
            public ModelHandler Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }

            }

            // const Strings
            private string MODEL_GROUP_FILENAME = Path.Combine(COMMON_FOLDER_PATH, "ModelGroup.xml");
            /// <summary>
            /// Element names map onto Model fields: dev to DevFile, prs to UiFile and thrd to
            /// FlagFile.
            /// </summary>
            private const string ELEMENT_MODEL = "model";
            private const string ELEMENT_DEVFILE = "dev";
            private const string ELEMENT_UIFILE = "prs";
            private const string ELEMENT_FLAGFILE = "thrd";
            private const string ATTRIB_MODELNAME = "name";
            private const string ATTRIB_MODELID = "mid";
            private const string ATTRIB_VENDERID = "vid";

            /// <summary>
            /// Last text captured while a dev, prs or thrd element was open; it is not cleared
            /// between elements.
            /// </summary>
            private String s = "";
            private ModelHandler enclosingInstance;
            private String modelName;
            private ModelHandler.Model model;
            private bool readDev;
            private bool readUi;
            private bool readFlag;

            public ModelGroupHandler(ModelHandler enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }

            /// <summary>
            /// Stores the captured text into the current model for the element being closed, and
            /// files the whole model when model closes.
            /// </summary>
            public override void EndElement(System.Xml.XmlReader reader)
            {
                String name = reader.Name;

                // An empty captured text is turned into null before it is assigned below.
                if (s.Equals(""))
                {
                    this.s = null;
                }
                if (name.Equals(ELEMENT_MODEL))
                {
                    // Keyed by the name attribute; a second model with the same name replaces the
                    // first.
                    Enclosing_Instance.modelTable[modelName] = this.model;
                    model = null;
                    modelName = null;
                }
                else if (name.Equals(ELEMENT_DEVFILE))
                {
                    // DevFile later names def/dev/dev_<DevFile>.xml and is the cache key for that
                    // logic table.
                    model.DevFile = s;
                    readDev = false;
                }
                else if (name.Equals(ELEMENT_UIFILE))
                {
                    model.UiFile = s;
                    readUi = false;
                }
                else if (name.Equals(ELEMENT_FLAGFILE))
                {
                    model.FlagFile = s;
                    readFlag = false;
                }
            }

            /// <summary>
            /// A model element starts a new Model; a file element only raises its flag so
            /// Characters will keep its text.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                String name = reader.Name;

                if (name.Equals(ELEMENT_MODEL))
                {
                    modelName = reader.GetAttribute(ATTRIB_MODELNAME);
                    // vid and mid are passed as attribute text and converted inside the Model
                    // constructor.
                    model = new ModelHandler.Model(enclosingInstance, modelName, reader.GetAttribute(ATTRIB_VENDERID), reader.GetAttribute(ATTRIB_MODELID));
                }
                else if (name.Equals(ELEMENT_DEVFILE))
                {
                    readDev = true;
                }
                else if (name.Equals(ELEMENT_UIFILE))
                {
                    readUi = true;
                }
                else if (name.Equals(ELEMENT_FLAGFILE))
                {
                    readFlag = true;
                }
            }

            /// <summary>
            /// Text outside the three file elements is dropped; the parameter shadows the field,
            /// hence this.s.
            /// </summary>
            public override void Characters(String s)
            {
                if (readDev || readUi || readFlag)
                {
                    this.s = s;
                }
            }
        }// End of Class ModelGroupHandler

        /// <summary>
        /// One model entry from ModelGroup.xml: its name, vendor and model ids, and the file names
        /// that select its logic and other definitions.
        /// </summary>
        public class Model
        {
            private void InitBlock(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            /// <summary>
            /// Read by loadLogicTable to build the logic file name and used as the cache key for
            /// that table.
            /// </summary>
            virtual public string DevFile
            {
                get
                {
                    return devFile;
                }

                set
                {
                    devFile = value;
                }

            }
            virtual public string FlagFile
            {
                get
                {
                    return flagFile;
                }

                set
                {
                    flagFile = value;
                }

            }
            virtual public string UiFile
            {
                get
                {
                    return uiFile;
                }
                set
                {
                    uiFile = value;
                }
            }
            /// <summary>
            /// Zero when the mid attribute was empty.
            /// </summary>
            virtual public int Mid
            {
                get
                {
                    return mid;
                }
            }
            /// <summary>
            /// Zero when the vid attribute was empty.
            /// </summary>
            virtual public int Vid
            {
                get
                {
                    return vid;
                }
            }
            virtual public string Name
            {
                get
                {
                    return name;
                }

            }
            public ModelHandler Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            private ModelHandler enclosingInstance;
            private string name;
            private int vid;
            private int mid;
            /// <summary>
            /// Same value as DevFile; getLogic reads this field directly as the cache key.
            /// </summary>
            public string devFile;
            private string uiFile;
            private string flagFile;

            /// <summary>
            /// Empty vid or mid text leaves the id at 0; other text is parsed as a decimal int, so
            /// "12" becomes 12 and non-numeric text makes int.Parse throw a FormatException.
            /// </summary>
            public Model(ModelHandler enclosingInstance, String name, String vid, String mid)
            {
                InitBlock(enclosingInstance);
                this.name = name;
                if (vid.Length != 0)
                {
                    this.vid = int.Parse(vid);
                }
                if (mid.Length != 0)
                {
                    this.mid = int.Parse(mid);
                }
            }
        }// End of Class Model

        /// <summary>
        /// Reads one dev logic file; each element inside lg-list becomes a Logic stored under its
        /// id attribute in lgtable.
        /// </summary>
        private class LogicHandler : DefaultHandler
        {
            private void InitBlock(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            /// <summary>
            /// The table this handler filled; loadLogicTable caches it under the model's DevFile.
            /// </summary>
            virtual public Hashtable LogicTable
            {
                get
                {
                    return lgtable;
                }
            }
            virtual public String Filename
            {
                get
                {
                    return filename;
                }
            }
            public ModelHandler Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            // Const Strings
            private const String LOGIC_LIST_ELEMENT = "lg-list";

            private ModelHandler enclosingInstance;
            private String filename;
            private bool readNodes;
            private ModelHandler.Logic logic;
            private Hashtable lgtable;

            /// <summary>
            /// A dev file name such as "X100" becomes def/dev/dev_X100.xml, relative to root.
            /// </summary>
            public LogicHandler(ModelHandler enclosingInstance, String filename)
            {
                InitBlock(enclosingInstance);
                String filename2 = "dev_" + filename + ".xml";
                this.filename = Path.Combine("def", "dev", filename2);
                lgtable = Hashtable.Synchronized(new Hashtable());
            }

            /// <summary>
            /// Closing lg-list stops reading and drops the last Logic reference.
            /// </summary>
            public override void EndElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals(LOGIC_LIST_ELEMENT))
                {
                    readNodes = false;
                    logic = null;
                }
            }

            /// <summary>
            /// Elements count only while inside lg-list; the list element itself just turns reading
            /// on.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals(LOGIC_LIST_ELEMENT))
                {
                    readNodes = true;
                    return;
                }

                if (readNodes)
                {
                    // The type attribute must be a decimal integer because Logic parses it with
                    // Int32.Parse; the ac attribute becomes access.
                    logic = new ModelHandler.Logic(enclosingInstance, reader.GetAttribute("type"), reader.GetAttribute("ac"));
                    String wsdlAccess = reader.GetAttribute("wsdl");
                    // The wsdl attribute is optional; without it the Logic keeps its default "na".
                    if (wsdlAccess != null)
                    {
                        logic.WsdlAccess = wsdlAccess;
                    }
                    // Keyed by the id text; getLogic looks entries up by the decimal string of the
                    // property id, and a repeated id replaces the earlier Logic.
                    lgtable[reader.GetAttribute("id")] = logic;
                }
            }
        }

        /// <summary>
        /// One property rule for a model: type is returned by getLogicType, access decides
        /// writability and the "na" handling there.
        /// </summary>
        public class Logic
        {
            private void InitBlock(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            virtual public string Access
            {
                get
                {
                    return access;
                }
            }
            virtual public int Type
            {
                get
                {
                    return type;
                }
            }
            public ModelHandler Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            private ModelHandler enclosingInstance;
            /// <summary>
            /// Logic type code; 0 is the value getLogicType reports as not available.
            /// </summary>
            public int type;
            public string access;
            /// <summary>
            /// "na" by default; getLogicType and getWsdlAccess treat this the same as having no
            /// WSDL access value.
            /// </summary>
            private string wsdlAccess = "na";
            /// <summary>
            /// Int32.Parse throws when the type attribute is missing or not a decimal number, which
            /// stops the parse of that logic file.
            /// </summary>
            public Logic(ModelHandler enclosingInstance, string stype, string access)
            {
                InitBlock(enclosingInstance);
                type = Int32.Parse(stype);
                this.access = access;
            }

            public string WsdlAccess
            {
                get
                {
                    return wsdlAccess;
                }
                set
                {
                    this.wsdlAccess = value;
                }

            }
        }

        /// <summary>Class of DefaultHandler PaperSize.xml</summary>
        private class PaperSizeHandler : DefaultHandler
        {
            virtual public String Filename
            {
                get
                {
                    return PAPER_SIZE_FILENAME;
                }
            }

            // constants
            private String PAPER_SIZE_FILENAME = Path.Combine(COMMON_FOLDER_PATH, "PaperSize.xml");
            private ModelHandler enclosingInstance;
            private bool readPaperSize;

            /// <summary>
            /// Creating the handler replaces the three paper size tables on the enclosing instance
            /// with empty ones, which is why loadPaperSizeInfo creates it only while the inch map
            /// is null.
            /// </summary>
            public PaperSizeHandler(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;

                enclosingInstance.paperSizeInchMap = new SortedList();
                enclosingInstance.paperSizeMiliMap = new SortedList();
                enclosingInstance.paperSizeCodeTable = new Hashtable();
            }

            /// <summary>
            /// Closing papersize-list stops reading entries.
            /// </summary>
            public override void EndElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals("papersize-list"))
                {
                    readPaperSize = false;
                }
            }

            /// <summary>
            /// Drops the first two characters, such as a 0x prefix, since AllowHexSpecifier does
            /// not accept one, then parses the rest as hex: "0x1A2" gives 418.
            /// </summary>
            public int getHexInt(System.Xml.XmlReader reader, String attrName)
            {
                String xsnum = reader.GetAttribute(attrName);
                return Int32.Parse(xsnum.Substring(2), global::System.Globalization.NumberStyles.AllowHexSpecifier);
            }

            /// <summary>
            /// Each element inside papersize-list adds one paper size; the list element only turns
            /// reading on.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals("papersize-list"))
                {
                    readPaperSize = true;
                    return;
                }

                if (readPaperSize)
                {
                    String name = reader.GetAttribute("name");
                    int incharea = getHexInt(reader, "incharea");
                    // The first name seen for an inch area wins in both area maps; a later entry
                    // with the same inch area adds nothing to either, even if its milli area
                    // differs.
                    if (!enclosingInstance.paperSizeInchMap.Contains(incharea))
                    {
                        enclosingInstance.paperSizeInchMap[incharea] = name;
                        enclosingInstance.paperSizeMiliMap[getHexInt(reader, "miliarea")] = name;
                    }
                    // Every entry lands in the code table by its decimal code, and a repeated code
                    // replaces the earlier name.
                    enclosingInstance.paperSizeCodeTable[Int32.Parse(reader.GetAttribute("code"))] = name;
                }
            }
        }// End of Class PaperSizeHandler

        private SortedList paperSizeMiliMap;
        private SortedList paperSizeInchMap;
        private Hashtable paperSizeCodeTable;
        /// <summary>
        /// Loads the tables if needed, then returns a new two-element list: index 0 is the inch
        /// area map and index 1 the milli area map, both sorted by area and both the instance's own
        /// tables, not copies.
        /// </summary>
        virtual public ArrayList PaperSizeMapList
        {
            get
            {
                ArrayList ret = ArrayList.Synchronized(new ArrayList(2));
                loadPaperSizeInfo();
                ret.Add(paperSizeInchMap);
                ret.Add(paperSizeMiliMap);
                return ret;
            }

        }

        // TdHandler
        private Hashtable loadedDataTableList;
        /// <summary>Class of DefaultHandler TableData</summary>
        protected class DataTableHandler : DefaultHandler
        {
            /// <summary>
            /// Stores the owning ModelHandler; called only from the constructor.
            /// </summary>
            private void InitBlock(ModelHandler enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            virtual public System.Collections.Hashtable DataTable
            {
                get
                {
                    return dataTable;
                }

            }
            virtual public System.String Filename
            {
                get
                {
                    return filename;
                }

            }
            public ModelHandler Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            // CONSTANT Strings
            private const System.String TD_ELEMENT = "data";
            private const System.String TD_ATTRIB_ID = "tid";
            private const System.String TD_ATTRIB_KEY = "key";
            private const System.String TD_ATTRIB_VAL = "val";

            // Variables
            private ModelHandler enclosingInstance;
            private System.String filename;
            private System.Collections.Hashtable dataTable;

            /// <summary>
            /// A table id such as "5" becomes def/common/td_5.xml, relative to root.
            /// </summary>
            public DataTableHandler(ModelHandler enclosingInstance, System.String tableId)
            {
                InitBlock(enclosingInstance);
                StringBuilder file_name_str_builder = new StringBuilder("td_").Append(tableId).Append(".xml");
                this.filename = Path.Combine(COMMON_FOLDER_PATH, file_name_str_builder.ToString());
                // Starts with capacity 1 and grows as entries are added.
                dataTable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable(1));
            }

            /// <summary>
            /// Every data element anywhere in the file adds key to val, with no enclosing list
            /// check; a repeated key keeps the last val, and a missing val stores null.
            /// </summary>
            public override void StartElement(System.Xml.XmlReader reader)
            {
                if (reader.Name.Equals(TD_ELEMENT))
                {
                    dataTable[reader.GetAttribute(TD_ATTRIB_KEY)] = reader.GetAttribute(TD_ATTRIB_VAL);
                }
            }
        }// End of Class DataTableHandler

        /// <summary>
        /// Class which parse Brand to model mapping file.
        /// </summary>
        public class OemModelHandler
        {
            /// <summary>
            /// brand name -&gt; (OEM model name -&gt; Jalrovik model name).
            /// </summary>
            private Dictionary<string, Dictionary<string, string>> oemToJalrovikModelNameMapping;

            /// <summary>
            /// Only direct BrandName children of the document root are read, and only their direct
            /// Model children.
            /// </summary>
            private const string BRAND_NAME_ELEMENT_NAME = "BrandName";
            private const string MODEL_ELEMENT_NAME = "Model";
            private const string NAME_ATTRIBUTE = "name";
            private const string JALROVIK_ATTRIBUTE = "Jalrovik";
            private const string OEM_ATTRIBUTE = "OEM";

            /// <summary>
            /// Relative to root, like the other definition files.
            /// </summary>
            private readonly string XML_FILENAME = Path.Combine(COMMON_FOLDER_PATH, "OemToJalrovikMap.xml");

            /// <summary>
            /// Created on first access to Instance, which getModel triggers only for a name not
            /// found in the model table.
            /// </summary>
            private static OemModelHandler instance;

            /// <summary>
            /// Reads the whole map with XmlDocument rather than CreateParser; FileMode.Open throws
            /// when the file is absent, and the using block closes the stream before the mapping is
            /// built.
            /// </summary>
            private OemModelHandler()
            {
                XmlDocument document;
                using (var configFile = new FileStream(Path.Combine(root, XML_FILENAME), FileMode.Open, FileAccess.Read))
                {
                    document = new XmlDocument();
                    document.Load(configFile);
                }
                FillMapping(document);
            }

            /// <summary>
            /// Gets Singleton instance of OemModelHandler.
            /// </summary>
            public static OemModelHandler Instance
            {
                // Builds the mapping on first access and returns the same object afterwards.
                get
                {
                    if (instance == null)
                    {
                        instance = new OemModelHandler();
                    }

                    return instance;
                }
            }

            /// <summary>
            /// Gets mapping per brand: OEM device model => Jalrovik device model.
            /// </summary>
            public Dictionary<string, Dictionary<string, string>> OemToJalrovikModelNameMapping
            {
                // The live nested dictionary; getModel searches it brand by brand.
                get
                {
                    return oemToJalrovikModelNameMapping;
                }
            }

            /// <summary>
            /// Fill oemToJalrovikModelMapping from xml.
            /// </summary>
            /// <param name="document">Xml document with mapping information.</param>
            private void FillMapping(XmlDocument document)
            {
                // Starts from an empty mapping and skips child nodes that are not BrandName
                // elements, such as comments or text.
                oemToJalrovikModelNameMapping = new Dictionary<string, Dictionary<string, string>>();

                foreach (var node in document.DocumentElement.ChildNodes)
                {
                    var brandElement = node as XmlElement;

                    if (brandElement != null && brandElement.Name == BRAND_NAME_ELEMENT_NAME)
                    {
                        ParceBrandElement(brandElement);
                    }
                }
            }

            /// <summary>
            /// Parce brand element.
            /// </summary>
            /// <param name="brandNameElement">Brand element.</param>
            private void ParceBrandElement(XmlElement brandNameElement)
            {
                // A brand without a name attribute, or with an empty one, is skipped along with
                // all its models.
                string brandName = GetAttributeValue(brandNameElement, NAME_ATTRIBUTE);

                if (string.IsNullOrEmpty(brandName))
                {
                    return;
                }

                // Repeated BrandName elements with the same name add into one shared inner
                // dictionary.
                if (!oemToJalrovikModelNameMapping.ContainsKey(brandName))
                {
                    oemToJalrovikModelNameMapping[brandName] = new Dictionary<string, string>();
                }

                foreach (var node in brandNameElement.ChildNodes)
                {
                    var modelElement = node as XmlElement;

                    if (modelElement != null && modelElement.Name == MODEL_ELEMENT_NAME)
                    {
                        ParceModelElement(modelElement, brandName);
                    }
                }
            }

            /// <summary>
            /// Parce model element.
            /// </summary>
            /// <param name="modelElement">Model element.</param>
            private void ParceModelElement(XmlElement modelElement, string brandName)
            {
                // Attribute names are case-sensitive; a Model lacking either a Jalrovik or OEM
                // value is skipped, and a repeated OEM name keeps the last mapping.
                string jalrovikModel = GetAttributeValue(modelElement, JALROVIK_ATTRIBUTE);
                string oemModel = GetAttributeValue(modelElement, OEM_ATTRIBUTE);

                if (string.IsNullOrEmpty(jalrovikModel) || string.IsNullOrEmpty(oemModel))
                {
                    return;
                }

                oemToJalrovikModelNameMapping[brandName][oemModel] = jalrovikModel;
            }

            /// <summary>
            /// Returns null for a missing attribute so callers can test with string.IsNullOrEmpty.
            /// </summary>
            private string GetAttributeValue(XmlElement element, string attributeName)
            {
                if (element.Attributes[attributeName] == null)
                {
                    return null;
                }

                return element.Attributes[attributeName].Value;
            }

        }// End of Class OemModelHandler

        // Member Values
        protected Hashtable loadedLogicTableList;
        /// <summary>
        /// Model name to Model, filled by loadModelTable during init.
        /// </summary>
        protected Hashtable modelTable;

        /// <summary>
        /// Returns the live synchronized table, so changes by a caller affect later getModel calls.
        /// </summary>
        public Hashtable ModelTable
        {
            get
            {
                return modelTable;
            }
        }

        /// <summary>
        /// Builds an empty object; state exists only after init, which getModelHandler runs right
        /// after construction.
        /// </summary>
        protected ModelHandler()
        {
            // make instance
        }

        /// <summary>Initializing method.</summary>
        /// <remarks>
        /// Load ModelGroup (modelName, and Logic File Name) and set know Logic.
        /// GENERIC and JALROVIK Logic
        /// </remarks>
        protected void init()
        {
            // Operator names and models come first because the logic preloads below look up models
            // in modelTable.
            loadOperatorName();
            loadModelTable();       //modelTable への代入(Loadモデルグループ)

            // Must exist before the preloads below, because loadLogicTable stores each parsed
            // table here.
            loadedLogicTableList = Hashtable.Synchronized(new Hashtable(2));

            //Jalrovik
            Model jalrovik = (Model)modelTable[(System.Object)MODEL_JALROVIK];
            // A model group file without a JALROVIK entry simply skips this preload.
            if (jalrovik != null)
            {
                loadLogicTable(jalrovik);
            }

            //Generic
            Model generic = (Model)modelTable[(System.Object)MODEL_GENERIC];
            if (generic != null)
            {
                loadLogicTable(generic);
            }

            // Data table cache, filled on demand by getTableData and getTable.
            loadedDataTableList = Hashtable.Synchronized(new Hashtable(0));
        }

        /// <summary>Method to get ModelHandler instance</summary>
        /// <returns>ModelHandle Instnace</returns>
        /// <remarks>
        /// ModelHandler Class object is member.
        /// At first, this method should be called.
        /// In addition, this method instance ModelHandler and Call to init().
        /// </remarks>

        public static ModelHandler getModelHandler()
        {
            // Other threads wait here until init has finished; a nested call from OperatorHandler
            // during init on the same thread re-enters the lock and gets the instance already
            // assigned below.
            lock (locker)
            {
                if (instance == null)
                {
                    instance = new ModelHandler();
                    instance.init();
                }
                return instance;
            }
        }

        /// <summary>Method to get Logic Type</summary>
        /// <param name="propId">specify propertyId</param>
        /// <param name="modelName">specify modelName</param>
        /// <remarks>Get Logic Type of the given propId and model Name.</remarks>
        virtual public int getLogicType(int propID, String modelName)
        {
            // Returns -1 when there is no Logic, the OPR_LOGIC_NA value 0 when access is "na" and
            // the WSDL access is null or "na", and the type otherwise. Example: access "na" with
            // wsdl "x" and type 3 gives 3; access "rw" with type 3 also gives 3.
            int result = -1;
            Logic logic = getLogic(propID, modelName);
            if (logic != null)
            {
                if (logic.access.Equals("na"))
                {
                    if (logic.WsdlAccess == null || logic.WsdlAccess.Equals("na"))
                    {
                        result = OPR_LOGIC_NA;
                    }
                    else
                    {
                        result = logic.type;
                    }
                }
                else
                {
                    result = logic.type;
                }
            }
            else
            {
                result = -1;
            }

            return result;
        }

        /// <summary>Method to get WSDL Access</summary>
        /// <param name="propId">specify propertyId</param>
        /// <param name="modelName">specify modelName</param>
        /// <remarks>Get WSDL Access Name of the given propId and model Name.</remarks>
        public String getWsdlAccess(int propID, String modelName)
        {
            // Gives "na" both when no Logic exists and when its WSDL access is null.
            Logic logic = getLogic(propID, modelName);
            if (logic != null)
            {
                return logic.WsdlAccess == null ? "na" : logic.WsdlAccess;
            }
            else
            {
                return "na";
            }
        }

        /// <summary>Method to get Logic Attribute</summary>
        /// <param name="propId">specify propertyId</param>
        /// <param name="modelName">specify modelName</param>
        /// <remarks>Get Logic Attribute of the given propId and model Name.</remarks>
        virtual public string getLogicAttribute(int propID, String modelName)
        {
            // Raw ac attribute of the Logic; null when there is no Logic or the attribute was
            // absent.
            Logic logic = getLogic(propID, modelName);
            if (logic != null)
            {
                return logic.access;
            }
            else
            {
                return null;
            }
        }

        /// <summary>Operator name List Hashtable</summary>
        virtual public string getOperatorName(int propId)
        {
            // Uses the exact id first. Otherwise a negative id gives null, an id with bit 0x100000
            // set uses the entry stored under "1048576", one with 0x200000 uses "2097152", and
            // other ids give null. Example: 0x100005 with no entry of its own takes the 0x100000
            // name. The name is appended to the operator package prefix to form a type name; if
            // the fallback entry is absent too, Append adds nothing and the result is the prefix
            // alone.
            String propID = System.Convert.ToString(propId);
            String operatorName = null;
            if ((operatorName = (String)operatorNameList[propID]) == null)
            {
                if (propId < 0)
                {
                    return null;
                }
                else if ((propId & 0x100000) != 0)
                {
                    operatorName = (String)operatorNameList[System.Convert.ToString(0x100000)]; // standard property ID
                }
                else if ((propId & 0x200000) != 0)
                {
                    operatorName = (String)operatorNameList[System.Convert.ToString(0x200000)]; // private etension property ID
                }
                else
                {
                    return null;
                }
            }

            StringBuilder operator_package_name = new StringBuilder(OPERATOR_PACKAGE_NAME);
            operator_package_name.Append(operatorName);
            return operator_package_name.ToString(); ;
        }

        private void loadPaperSizeInfo()
        {
            // The inch map being null marks the paper size tables as not yet loaded; the handler
            // constructor sets all three.
            if (paperSizeInchMap == null)
            {
                PaperSizeHandler handler = new PaperSizeHandler(this);
                CreateParser parser = new CreateParser(handler);

                string path = Path.Combine(root, handler.Filename);
                if (path != null)
                {
                    parser.Parse(path);
                }
            }
        }

        /// <summary> Method to get PaperSize name</summary>
        /// <param name="code">specify paper size code</param>
        /// <remarks>Get PaperSize name of the given PaperSize code.</remarks>
        virtual public string getPaperSize(int code)
        {
            // Looks up the name for a code; an unknown code gives null, and a
            // NullReferenceException also ends in null.
            try
            {
                loadPaperSizeInfo();
                return (String)paperSizeCodeTable[code];
            }
            catch (System.NullReferenceException)
            {
                return null;
            }
        }

        /// <summary>Method to get PaperSize Code</summary>
        /// <param name="name">specify paper size name</param>
        /// <remarks>Get PaperSize Code of the given PaperSize name.</remarks>
        virtual public int getPaperSizeCode(string name)
        {
            // Reverse search through the code table; with several codes sharing a name, the one
            // returned depends on Hashtable enumeration order.
            try
            {
                loadPaperSizeInfo();
                if (paperSizeCodeTable.ContainsValue(name))
                {
                    foreach (DictionaryEntry entry in paperSizeCodeTable)
                    {
                        if ((String)entry.Value == name)
                        {
                            return (int)entry.Key;
                        }
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
            // Zero is returned when the name is not found or a NullReferenceException was caught.
            return 0;// Not Found
        }

        /// <summary> Method to get TableData corresponding to Key</summary>
        /// <param name="propId">specify table ID</param>
        /// <param name="key">specify Key</param>
        /// <remarks>
        /// This method checks the Specified TableHashTable.
        /// When Hashtable is not found, this load Table data.
        /// </remarks>
        virtual public String getTableData(int propId, String key)
        {
            // Cached tables are keyed by the decimal id string; a miss parses td_<id>.xml, and an
            // absent key gives null.
            String tid = System.Convert.ToString(propId);
            Hashtable table = (Hashtable)loadedDataTableList[tid];
            if (table == null)
            {
                table = loadDataTable(tid);
            }

            if (table != null)
            {
                return (String)table[key];
            }

            return null;
        }

        /// <summary> Method to get Hash Table Data</summary>
        /// <param name="propId">specify table ID</param>
        /// <remarks>
        /// This method checks the Specified TableHashTable.
        /// When Hashtable is not found, this load Table data.
        /// </remarks>
        virtual public Hashtable getTable(int propId)
        {
            // Same cache path as getTableData, but returns a synchronized shallow copy, so a
            // caller editing the result leaves the cached table unchanged.
            String tid = System.Convert.ToString(propId);
            Hashtable table = (Hashtable)loadedDataTableList[tid];
            if (table == null)
            {
                table = loadDataTable(tid);
            }

            if (table != null)
            {
                return System.Collections.Hashtable.Synchronized(new Hashtable(table));
            }

            return null;
        }

        /// <summary> Method to load DataTable of the given propId</summary>
        /// <param name="propId">specify table ID</param>
        /// <remarks>
        /// First Create DataTableHandler, and create the parser.
        /// Parse the XML file of the given tableId. On success, get TableData through DataTableHandler.DataTable.
        /// </remarks>

        virtual protected Hashtable loadDataTable(String propId)
        {
            // The table is cached only after the parse returns; a NullReferenceException is
            // swallowed, nothing is cached and null is returned, so the next request parses again.
            DataTableHandler handler = new DataTableHandler(this, propId);
            Hashtable ret = null;

            try
            {
                CreateParser paserCreater = new CreateParser(handler);

                string path = Path.Combine(root, handler.Filename);
                if (null != path)
                {
                    paserCreater.Parse(path);
                }

                ret = handler.DataTable;
                loadedDataTableList[propId] = ret;
            }
            catch (System.NullReferenceException)
            {
            }
            return ret;
        }
        /// <summary> Method to load OperatorName</summary>
        /// <remarks>Load OperatorName and set </remarks>
        protected void loadOperatorName()
        {
            // Created before parsing because OperatorHandler writes into this table through the
            // singleton.
            operatorNameList = Hashtable.Synchronized(new Hashtable());

            OperatorHandler handler = new OperatorHandler();
            CreateParser parser = new CreateParser(handler);

            string path = Path.Combine(root, handler.FileName);
            if (path != null)
            {
                parser.Parse(path);
            }
        }

        /// <summary> Method to load ModelTable</summary>
        /// <remarks>
        /// Load ModelGroupListFile and set to modelTable
        /// </remarks>
        protected virtual void loadModelTable()
        {
            // A new table on each call; ModelGroupHandler fills it as each model element closes.
            modelTable = Hashtable.Synchronized(new Hashtable());

            ModelGroupHandler handler = new ModelGroupHandler(this);
            CreateParser parser = new CreateParser(handler);

            string path = Path.Combine(root, handler.FileName);
            if (path != null)
            {
                parser.Parse(path);
            }
        }

        /// <summary> Method to get Logic Type Instance</summary>
        /// <param name="propId">specify tableID</param>
        /// <param name="modelName">specify modelName</param>
        /// <remarks>
        /// This method return Logic Type Instance.
        /// getModel gets modelName related Model
        /// getLogic checks loadedLogicTableList and return Logic Type.
        /// When Logic does not exist, call loadLogicTable() which load Logic and return Logic.
        /// </remarks>
        protected virtual Logic getLogic(int propID, String modelName)
        {
            // getModel already falls back to GENERIC; logic tables are cached by DevFile, so
            // models sharing a dev file share one table. Example: propID 300 is looked up under
            // the key "300".
            Model m = getModel(modelName);
            Hashtable lgtable = (Hashtable)loadedLogicTableList[m.devFile];
            if (lgtable == null)
            {
                lgtable = loadLogicTable(m);
            }
            return (Logic)lgtable[Convert.ToString(propID)];
        }

        /// <summary> Method to get Model</summary>
        /// <param name="modelName">specify modelName</param>
        /// <remarks>
        /// Get Model through ModelName.
        /// ModelName hashTable is already created by loadModelTable() 
        ///  (which is called by init() which is called to create the instance of ModelHandler );
        /// </remarks>
        public virtual Model getModel(String modelName)
        {
            // A null name goes straight to GENERIC. An unknown name is searched in each brand's
            // OEM map, and the first brand holding it gives a model name, which must itself be in
            // modelTable, or GENERIC is used. Example: "Foo" missing from modelTable but mapped to
            // "JALROVIK" resolves to the JALROVIK model.
            Model model = null;
            if (modelName == null)
            {
                model = (Model)modelTable[MODEL_GENERIC];
                return model;
            }

            model = (Model)modelTable[modelName];

            if (model == null)
            {
                // Try to find model in map of OEM models
                foreach (var brand in OemModelHandler.Instance.OemToJalrovikModelNameMapping)
                {
                    var models = brand.Value;

                    if (models.ContainsKey(modelName))
                    {
                        var model_name_jalrovik = models[modelName];
                        model = (Model)modelTable[model_name_jalrovik];
                        break;
                    }
                }
            }

            if (model == null)
            {
                model = (Model)modelTable[MODEL_GENERIC];
            }

            return model;
        }

        /// <summary> Method to load LogicList</summary>
        /// <param name="model">specify Model</param>
        /// <remarks>
        /// Get devFile from model. ParseredXML.get LogicTable, 
        /// and it is input to loadedLogicTableList[]
        /// </remarks>
        public virtual Hashtable loadLogicTable(Model model)
        {
            // Parses the file on every call and replaces any cached table for the same DevFile;
            // getLogic calls it only on a cache miss, and init calls it for the two preloads.
            LogicHandler handler = new LogicHandler(this, model.DevFile);

            CreateParser parser = new CreateParser(handler);

            string path = Path.Combine(root, handler.Filename);
            if (path != null)
            {
                parser.Parse(path);
            }

            Hashtable result = handler.LogicTable;
            loadedLogicTableList[model.DevFile] = result;

            return result;
        }

        // static naming
        private const int OPR_LOGIC_NA = 0;
    }
}
