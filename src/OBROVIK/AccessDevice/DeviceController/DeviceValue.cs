/*
 * Holds one snapshot of a device's reported values as nullable numbers, strings, lists and small
 * nested records, with each public value property tagged by an OperatorID number. Most scalar
 * properties read and write their own backing field, but MacAddress, NicVersion, HostName and
 * SysName route into the single Nic object. The list-shaped properties present per-item records as
 * parallel ArrayLists: each getter projects one field from every record, and each setter writes
 * item by item, growing the record list as needed. ToString walks the public properties by
 * reflection and prints each name with its value or items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController
{
    
    /// <summary> This class represents values which defined in  IOperator
    /// </summary>
    public class DeviceValue
    {
        private String description;

        private String     brandName;
        private String deviceStatus;
        private String sysLocation;
        private String modelName;


        /// <summary>
        /// Nullable Int32 fields stay null until a caller sets them, so null means no value was
        /// supplied, not zero.
        /// </summary>
        private Int32? printSpeed;
        private String colorMono;
        private String duplexer;
        private String serialNumber;
        private Int32? memory;
        private String hardDisk;



        private Int32? sysUpTime;
        private Int32? generalConfigChanges;
        private Int32? pageCount;
        private String duplexMode;
        private String panelLock;
        private Int32? defaultInput;
        private String defaultInputName;
        private Int32? operationPanelLang;
        private String operationPanelLangName;
        private String basedModelName;
        private String stapler;
        private String punch;
        private String assetNumber;

        private Int32? monochromePageCount;
        private Int32? singleColorPageCount;
        private Int32? fullColorPageCount;
        private Int32? copies;
        private Int32? maxCopyCount;

        private String systemFirmware;
        private String engineVersion;
        private String faxSystemFirmware;
        private String scanSystemFirmware;
        private String panelFirmware;
        private String ecoPrint;
        private String equipmentId;
        private String buzzer;
        private String kir;
        private Int32? sleepTimer;
        private String autoSleep;
        private String documentProcessor;
        /// <summary>
        /// Created with the instance and never replaced in this class, so the four network
        /// properties can write through it without a null check.
        /// </summary>
        private Nic nic = new Nic();

        /// <summary>
        /// Record lists behind the parallel ArrayList properties; they start empty, and the
        /// ArrayList setters only append to them, never remove.
        /// </summary>
        private List<InputTray> inputTrays = new List<InputTray>();
        private ArrayList outputModelNames;
        private List<Media> medias = new List<Media>();
        private List<Toner> toners = new List<Toner>();
        private List<Channel> channels = new List<Channel>();
        private List<PanelLanguage> panelLanguages = new List<PanelLanguage>();

        /// <summary>
        /// These lists are kept as the caller's own object, not copied, and are null until
        /// assigned; changing that list later changes what this instance reports.
        /// </summary>
        private ArrayList panelMessages;
        private ArrayList alertValues;
        private ArrayList alertStateCode;
        private ArrayList eventLog;

        private Int32? uiVenderID;
        private Int32? uiModelID;
        private Int32? uiOptionFlag;

        private String modelTemplate;
        private String msSupportType;

        
        /// <summary>
        /// Each OperatorID number in this class is used by exactly one property; the numbers have
        /// gaps and are not in declaration order everywhere, so look properties up by id, not by
        /// position.
        /// </summary>
        [OperatorID(5001)]
        public System.String DeviceStatus
        {
            get { return deviceStatus;}
            set { deviceStatus = value;}
        }
        [OperatorID(5002)]
        public System.String SysLocation
        {
            get { return sysLocation;}
            set { sysLocation = value;}
        }
        [OperatorID(5003)]
        public System.String ModelName
        {
            get { return modelName;}
            set { modelName = value;}
        }
        [OperatorID(5004)]
        public System.String BasedModelName
        {
            get { return basedModelName;}
            set { basedModelName = value;}
        }
        [OperatorID(5005)]
        public Int32? PrintSpeed
        {
            get { return printSpeed;}
            set { printSpeed = value;}
        }
        [OperatorID(5006)]
        public System.String ColorMono
        {
            get { return colorMono;}
            set { colorMono = value;}
        }
        [OperatorID(5007)]
        public System.String Stapler
        {
            get { return stapler;}
            set { stapler = value;}
        }
        [OperatorID(5008)]
        public System.String Punch
        {
            get { return punch;}
            set { punch = value;}
        }
        [OperatorID(5009)]
        public System.String Duplexer
        {
            get { return duplexer;}
            set { duplexer = value;}
        }
        [OperatorID(5010)]
        public Int32? Memory
        {
            get { return memory;}
            set { memory = value;}
        }
        [OperatorID(5011)]
        public System.String HardDisk
        {
            get { return hardDisk;}
            set { hardDisk = value;}
        }
        [OperatorID(5012)]
        public System.String SerialNumber
        {
            get { return serialNumber;}
            set { serialNumber = value;}
        }
        [OperatorID(5013)]
        public System.String AssetNumber
        {
            get { return assetNumber;}
            set { assetNumber = value;}
        }
        [OperatorID(5014)]
        public System.String SystemFirmware
        {
            get { return systemFirmware;}
            set { systemFirmware = value;}
        }
        [OperatorID(5015)]
        public System.String EngineVersion
        {
            get { return engineVersion;}
            set { engineVersion = value;}
        }
        [OperatorID(5016)]
        public System.String MacAddress
        {
            // Stored in the shared nic object, so this property and NIC.MacAddress are the same
            // storage; NicVersion, HostName and SysName work the same way.
            get { return nic.MacAddress;}
            set { nic.MacAddress = value;}
        }
        [OperatorID(5017)]
        public Int32? SysUpTime
        {
            get { return sysUpTime;}
            set { sysUpTime = value;}
        }
        [OperatorID(5018)]
        public Int32? GeneralConfigChanges
        {
            get { return generalConfigChanges;}
            set { generalConfigChanges = value;}
        }
        [OperatorID(5019)]
        public System.String NicVersion
        {
            get { return nic.Version;}
            set { nic.Version = value;}
        }
        [OperatorID(5020)]
        public System.String FaxSystemFirmware
        {
            get { return faxSystemFirmware;}
            set { faxSystemFirmware = value;}
        }
        [OperatorID(5021)]
        public System.String HostName
        {
            get { return nic.HostName;}
            set { nic.HostName = value;}
        }
        [OperatorID(5022)]
        public System.String EcoPrint
        {
            get { return ecoPrint;}
            set { ecoPrint = value;}
        }
        [OperatorID(5024)]
        public System.String Kir
        {
            get { return kir;}
            set { kir = value;}
        }
        [OperatorID(5025)]
        public Int32? Copies
        {
            get { return copies;}
            set { copies = value;}
        }
        [OperatorID(5026)]
        public Int32? MaxCopyCount
        {
            get { return maxCopyCount;}
            set { maxCopyCount = value;}
        }
        [OperatorID(5028)]
        public System.String DuplexMode
        {
            get { return duplexMode;}
            set { duplexMode = value;}
        }
        [OperatorID(5029)]
        public System.String Buzzer
        {
            get { return buzzer;}
            set { buzzer = value;}
        }
        [OperatorID(5030)]
        public Int32? SleepTimer
        {
            get { return sleepTimer;}
            set { sleepTimer = value;}
        }
        [OperatorID(5031)]
        public System.String AutoSleep
        {
            get { return autoSleep;}
            set { autoSleep = value;}
        }
        [OperatorID(5032)]
        public System.String PanelLock
        {
            get { return panelLock;}
            set { panelLock = value;}
        }
        [OperatorID(5033)]
        public Int32? DefaultInput
        {
            get { return defaultInput;}
            set { defaultInput = value;}
        }
        [OperatorID(5035)]
        public Int32? OperationPanelLang
        {
            get { return operationPanelLang;}
            set { operationPanelLang = value;}
        }
        [OperatorID(5036)]
        public Int32? PageCount
        {
            get { return pageCount;}
            set { pageCount = value;}
        }
        [OperatorID(5037)]
        public Int32? MonochromePageCount
        {
            get { return monochromePageCount;}
            set { monochromePageCount = value;}
        }
        [OperatorID(5038)]
        public Int32? SingleColorPageCount
        {
            get { return singleColorPageCount;}
            set { singleColorPageCount = value;}
        }
        [OperatorID(5039)]
        public Int32? FullColorPageCount
        {
            get { return fullColorPageCount;}
            set { fullColorPageCount = value;}
        }
        [OperatorID(5040)]
        public System.String EquipmentId
        {
            get { return equipmentId;}
            set { equipmentId = value;}
        }
        [OperatorID(5041)]
        public System.String BrandName
        {
            get { return brandName;}
            set { brandName = value;}
        }
        [OperatorID(5042)]
        public System.String Description
        {
            get { return description;}
            set { description = value;}
        }
        [OperatorID(5043)]
        public System.String DocumentProcessor
        {
            get { return documentProcessor;}
            set { documentProcessor = value;}
        }
        [OperatorID(5046)]
        public System.String DefaultInputName
        {
            get { return defaultInputName;}
            set { defaultInputName = value;}
        }
        [OperatorID(5047)]
        public System.String OperationPanelLangName
        {
            get { return operationPanelLangName;}
            set { operationPanelLangName = value;}
        }
        [OperatorID(5048)]
        public System.String ScanSystemFirmware
        {
            get { return scanSystemFirmware;}
            set { scanSystemFirmware = value;}
        }
        [OperatorID(5049)]
        public System.String PanelFirmware
        {
            get { return panelFirmware;}
            set { panelFirmware = value;}
        }
        [OperatorID(5050)]
        public System.String SysName
        {
            get { return nic.SysName;}
            set { nic.SysName = value;}
        }
        [OperatorID(5400)]
        public ArrayList InputModelNames
        {
            get
            {
                // Builds a new ArrayList on every read, one entry per tray in tray order, so edits
                // to the returned list do not reach the trays; assign the list back through the
                // setter to apply them.
                ArrayList vector = new ArrayList();
                foreach (InputTray inputTray in InputTrays)
                {
                    vector.Add(inputTray.ModelName);
                }
                return vector;
            }
            set
            {
                // Writes item i into tray i and appends a default tray whenever value is longer
                // than the list; trays past value.Count keep their old data. For example, setting
                // ["A","B"] on an empty list creates two trays, and a later InputPaperSizes of
                // ["A4"] fills only tray 0, leaving tray 1's paper size null. value must be
                // non-null, and each item must be a String or null.
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                    {
                        InputTrays.Add(new InputTray());
                    }
                    InputTrays[i].ModelName= (String) value[i];
                }
            }
        }
        [OperatorID(5401)]
        public ArrayList InputPaperSizes
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (InputTray inputTray in InputTrays)
                {
                    vector.Add(inputTray.PaperSize);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                    {
                        InputTrays.Add(new InputTray());
                    }
                    InputTrays[i].PaperSize = (String) value[i];
                }
            }
        }
        [OperatorID(5402)]
        public ArrayList InputMediaTypes
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (InputTray inputTray in InputTrays)
                {
                    vector.Add(inputTray.MediaType);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                    {
                        InputTrays.Add(new InputTray());
                    }
                    // The (int) cast unboxes, so each item must be a boxed int: a boxed long or
                    // short throws InvalidCastException, and a null item throws
                    // NullReferenceException.
                    InputTrays[i].MediaType = (int) value[i];
                }
            }
        }
        [OperatorID(5403)]
        public ArrayList InputCurrentLevels
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (InputTray inputTray in InputTrays)
                {
                    vector.Add(inputTray.CurrentLevel);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                    {
                        InputTrays.Add(new InputTray());
                    }
                    // A tray appended here starts with MediaType and MaxCapacity 0, so a tray
                    // filled only by this setter reports 0 for those values.
                    InputTrays[i].CurrentLevel = (int) value[i];
                }
            }
        }
        [OperatorID(5404)]
        public ArrayList InputMaxCapacities
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (InputTray inputTray in InputTrays)
                {
                    vector.Add(inputTray.MaxCapacity);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                    {
                        InputTrays.Add(new InputTray());
                    }
                    InputTrays[i].MaxCapacity = (int) value[i];
                }
            }
        }
        /// <summary>
        /// Unlike the input properties, this list is stored as given, with no output tray records
        /// behind it.
        /// </summary>
        [OperatorID(5450)]
        public ArrayList OutputModelNames
        {
            get { return outputModelNames;}
            set { outputModelNames = value;}
        }
        [OperatorID(5500)]
        public ArrayList MediaNames
        {
            get
            {
                // MediaNames, MediaWeights and MediaDensities follow the same per-item pattern
                // over Medias, so item i of each one belongs to the same Media record.
                ArrayList vector = new ArrayList();
                foreach (Media media in Medias)
                {
                    vector.Add(media.Name);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                    {
                        Medias.Add(new Media());
                    }
                    Medias[i].Name = (String) value[i];
                }
            }
        }
        [OperatorID(5501)]
        public ArrayList MediaWeights
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (Media media in Medias)
                {
                    vector.Add(media.Weight);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                    {
                        Medias.Add(new Media());
                    }
                    // Weight is held as a String, not a number, so each item must be a String or
                    // null.
                    Medias[i].Weight = (String) value[i];
                }
            }
        }
        [OperatorID(5504)]
        public ArrayList MediaDensities
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (Media media in Medias)
                {
                    vector.Add(media.Density);
                }
                return vector;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                    {
                        Medias.Add(new Media());
                    }
                    // Density unboxes to int, with the same boxed-int rule as the tray counts.
                    Medias[i].Density = (int) value[i];
                }
            }
        }
        [OperatorID(5550)]
        public ArrayList TonerCurrentLevels
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (Toner toner in Toners)
                {
                    vector.Add(toner.CurrentLevel);
                }
                return vector;
            }
            set
            {
                // A Toner record holds only a level, so if value is shorter than the list, the
                // trailing toners keep their old levels.
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Toners.Count)
                    {
                        Toners.Add(new Toner());
                    }
                    Toners[i].CurrentLevel = (int) value[i];
                }
            }
        }
        [OperatorID(5650)]
        public ArrayList ChannelTypes
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (Channel channel in Channels)
                {
                    vector.Add(channel.Type);
                }
                return vector;
            }
            set
            {
                // One Channel is added per type as needed; a Channel record carries only its type
                // string.
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Channels.Count)
                    {
                        Channels.Add(new Channel());
                    }
                    Channels[i].Type = (String) value[i];
                }
            }
        }
        [OperatorID(5700)]
        public ArrayList Languages
        {
            get
            {
                ArrayList vector = new ArrayList();
                foreach (PanelLanguage language in PanelLanguages)
                {
                    vector.Add(language.Language);
                }
                return vector;
            }
            set
            {
                // Fills PanelLanguage records by position; this list of available languages is
                // separate from OperationPanelLang, which is a single number.
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= PanelLanguages.Count)
                    {
                        PanelLanguages.Add(new PanelLanguage());
                    }
                    PanelLanguages[i].Language = (String) value[i];
                }
            }
        }
        [OperatorID(5750)]
        public ArrayList PanelMessages
        {
            get { return panelMessages;}
            set { panelMessages = value;}
        }
        [OperatorID(5803)]
        public ArrayList AlertValues
        {
            get { return alertValues;}
            set { alertValues = value;}
        }
        [OperatorID(5802)]
        public ArrayList AlertStateCode
        {
            get { return alertStateCode;}
            set { alertStateCode = value;}
        }
        [OperatorID(5850)]
        public ArrayList EventLog
        {
            get { return eventLog;}
            set { eventLog = value;}
        }
        [OperatorID(7101)]
        public Int32? UiVenderID
        {
            get { return uiVenderID;}
            set { uiVenderID = value;}
        }
        [OperatorID(7102)]
        public Int32? UiModelID
        {
            get { return uiModelID;}
            set { uiModelID = value;}
        }
        [OperatorID(7103)]
        public Int32? UiOptionFlag
        {
            get { return uiOptionFlag;}
            set { uiOptionFlag = value;}
        }
        [OperatorID(7151)]
        public System.String ModelTemplate
        {
            get { return modelTemplate;}
            set { modelTemplate = value;}
        }
        [OperatorID(7152)]
        public System.String MsSupportType
        {
            get { return msSupportType;}
            set { msSupportType = value;}
        }

        /// <summary>
        /// These expose the live record lists, not copies: adding, removing or editing items here
        /// changes what the ArrayList properties return. With no setter, the list objects stay the
        /// same for the life of the instance.
        /// </summary>
        public List<InputTray> InputTrays => inputTrays;

        public List<Toner> Toners => toners;

	    public Nic NIC => nic;

	    public List<Media> Medias => medias;

	    public List<Channel> Channels => channels;

	    public List<PanelLanguage> PanelLanguages => panelLanguages;

	    /// <summary>
	    /// Per-toner record behind TonerCurrentLevels; a new Toner has level 0.
	    /// </summary>
	    public class Toner
        {
            private int currentLevel;
            public int CurrentLevel
            {
                get { return currentLevel;}
                set { currentLevel = value;}
            }

            public override System.String ToString()
            {
                return "Toner: Current Level is " + currentLevel;
            }
        }

        /// <summary>
        /// One input tray; each of the five Input* properties of DeviceValue reads or writes one of
        /// its fields at the same list position.
        /// </summary>
        public class InputTray
        {
            private String modelName;
            private String paperSize;
            private int mediaType;
            private int currentLevel;
            private int maxCapacity;

            public System.String ModelName
            {
                get { return modelName;}
                set { modelName = value;}
            }

            public System.String PaperSize
            {
                get { return paperSize;}
                set { paperSize = value;}
            }

            public int MediaType
            {
                get { return mediaType;}
                set { mediaType = value;}
            }

            public int CurrentLevel
            {
                get { return currentLevel;}
                set { currentLevel = value;}
            }

            public int MaxCapacity
            {
                get { return maxCapacity;}
                set { maxCapacity = value;}
            }

            public override System.String ToString()
            {
                // A tray named A with paper A4, media type 1 and level 50 of 250 gives "Input
                // Tray: A (A4). Media Type is 1. Capacity: 50/250"; a null string prints as empty
                // text.
                return "Input Tray: " + ModelName + " (" + PaperSize + "). Media Type is " + MediaType + ". Capacity: " + CurrentLevel + "/" + MaxCapacity;
            }
        }
        
        /// <summary>
        /// Network interface data; DeviceValue keeps one instance and routes four of its tagged
        /// properties into it.
        /// </summary>
        public class Nic
        {
            private String macAddress;
            private String hostName;
            private String version;
            private String sysName;

            public System.String MacAddress
            {
                get { return macAddress;}
                set { macAddress = value;}
            }

            public System.String HostName
            {
                get { return hostName;}
                set { hostName = value;}
            }

            public System.String Version
            {
                get { return version;}
                set { version = value;}
            }

            public System.String SysName
            {
                get { return sysName;}
                set { sysName = value;}
            }

            public override System.String ToString()
            {
                return "NIC: " + HostName + " (" + MacAddress + "). SysName is " + SysName + ". Version is " + Version;
            }
        }
        
        /// <summary>
        /// One media entry, filled by position through MediaNames, MediaWeights and MediaDensities.
        /// </summary>
        public class Media
        {
            private String name;
            private String weight;
            private int density;

            public System.String Name
            {
                get { return name;}
                set { name = value;}
            }
			
            public System.String Weight
            {
                get { return weight;}
                set { weight = value;}
            }

            public int Density
            {
                get { return density;}
                set { density = value;}
            }

            public override System.String ToString()
            {
                return "Media: " + Name + " . Weight = " + Weight + ". Density = " + Density;
            }
        }

        public class Channel
        {
            private String type;

            public System.String Type
            {
                get { return type;}
                set { type = value;}
            }
			
            public override System.String ToString()
            {
                return "Channel: Type is " + Type;
            }
        }
        
        /// <summary>
        /// One entry of the Languages list.
        /// </summary>
        public class PanelLanguage
        {
            private String language;

            public System.String Language
            {
                get { return language;}
                set { language = value;}
            }
			
            public override System.String ToString()
            {
                return "Panel Language: " + Language;
            }
        }
        
        public override System.String ToString()
        {
            System.String str = System.String.Empty;
            // FindMembers with a null filter returns every public instance property, so computed
            // ones like InputModelNames appear alongside the raw lists like InputTrays.
            foreach (MemberInfo memberInfo in typeof(DeviceValue).GetTypeInfo().FindMembers(System.Reflection.MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance, null, null))
            {
                str += memberInfo.Name + " = ";
                //if result is array,then read the array values,else directly ToString
                if (memberInfo is PropertyInfo && ((PropertyInfo) memberInfo).PropertyType.IsArray)
                {
                    str += "\n";
                    System.Array array = (System.Array) this.GetType().GetTypeInfo().GetProperty(memberInfo.Name).GetValue(this, null);
                    int j = 0;
                    foreach (object value in array)
                    {
                        if (value.GetType().IsArray)
                        {
                            str += "          [" + j++ + "] = \n";
                            System.Array subarray = (System.Array) value;
                            int k = 0;
                            foreach (object subvalue in subarray)
                            {
                                str += "                    [" + k++ + "] = " + subvalue + "\n";
                            }
                            continue;
                        }
                        str += "          [" + j++ + "] = " + value + "\n";
                    }
                }
                else if (memberInfo is PropertyInfo && ((PropertyInfo) memberInfo).PropertyType.GetTypeInfo().GetInterface("IEnumerable") != null && !((PropertyInfo) memberInfo).PropertyType.Equals(typeof (String)))
                {
                    str += "\n";
                    IEnumerable ien = (IEnumerable)((PropertyInfo)memberInfo).GetValue(this, null);
                    // Stored lists such as EventLog stay null until assigned, so this check writes
                    // "null" instead of letting foreach throw.
                    if (ien == null)
                    {
                        str += "null\n";
                    }
                    else
                    {
                        foreach (Object obj in ien)
                        {
                            str += "          " + obj + "\n";
                        }
                    }
                }
                else
                {
                    // Scalars, nullables and NIC are joined by string concatenation, where null
                    // adds nothing, so an unset PrintSpeed shows as "PrintSpeed = " with an empty
                    // value. NIC prints through Nic.ToString.
                    str += this.GetType().GetTypeInfo().GetProperty(memberInfo.Name).GetValue(this, null) + "\n";
                }
            }
            return str;
        }
    }
}
