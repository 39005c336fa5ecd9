/*
 * Loads firmware definitions, model groups, keyword categories and SNMP OID names from two XML
 * files under lib/Conf in the current working directory into one shared, lazily created instance.
 * Construction reads Firmwares.xml first, where top-level model-group elements are collected
 * before the firmware elements so that a firmware's model-group references can be expanded into
 * model names. Its firmware-category entries then fill the keyword-to-category map and the two
 * per-category type maps. The OID file is read after that. Query methods look up firmware by key
 * with optional prefix trimming, map keywords to categories, match models against codenames and
 * test model-group membership for per-model feature checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    /// <summary>
    /// Handles models and their firmwares.
    /// </summary>
    public class ModelHandler
    {
        /// <summary>
        /// Attribute name read from each element of snmp-oids.xml to get its OID value.
        /// </summary>
        private const string OID = "oid";
        /// <summary>
        /// Created by the first read of Instance and shared for the life of the process.
        /// </summary>
        private static ModelHandler instance;
        private static readonly object instanceLock = new object();

        /// <summary>
        /// Group name to its model names; LoadModelGroups replaces this initial value through its
        /// out parameter.
        /// </summary>
        private Dictionary<string, List<string>> _modelGroups = new Dictionary<string, List<string>>();
        /// <summary>
        /// Model name to the text of its certificate attribute, or empty when that attribute is
        /// missing or blank.
        /// </summary>
        private Dictionary<string, string> _certificateModels = new Dictionary<string, string>();

        /// <summary>
        /// Firmware key to item; a later firmware element with the same key replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<string, FirmwareItem> firmwares = new Dictionary<string, FirmwareItem>();
        /// <summary>
        /// Element local name to OID; only the first element with a given name is kept.
        /// </summary>
        private readonly Dictionary<string, string> oidsDictionary;
        /// <summary>
        /// Keyword to category; its enumeration order decides which keyword wins in
        /// GetCategoryByKeyword.
        /// </summary>
        private readonly Dictionary<string, string> categories = new Dictionary<string, string>();
        private readonly Dictionary<string, string> kmFirmwareInfoTypes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> kmFirmwareInfoDetailTypes = new Dictionary<string, string>();

        /// <summary>
        /// LoadFirmwares must run before anything reads the group or firmware maps; a missing file
        /// or missing required attribute throws here and aborts construction.
        /// </summary>
        private ModelHandler()
        {
            LoadFirmwares();
            this.oidsDictionary = LoadOids();
        }

        private void LoadFirmwares()
        {
            // The path is built from the current working directory, so the process must start with
            // lib/Conf reachable from that directory.
            var document = XDocument.Load(Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", "Firmwares.xml"));
            // Groups are loaded first because firmware elements below expand their model-group
            // references from _modelGroups.
            LoadModelGroups(document, out _modelGroups, out _certificateModels);

            var firmwareElements = document.Root.Elements("firmware");
            foreach (var element in firmwareElements)
            {
                // key, type, category and compLogic are required; if one is absent, dereferencing
                // Value throws a NullReferenceException.
                var key = element.Attribute("key").Value;
                var type = element.Attribute("type").Value;
                var category = element.Attribute("category").Value;
                var compLogic = element.Attribute("compLogic").Value;
                var codename = element.Attribute("codename")?.Value ?? string.Empty;
                var resetVersion = element.Attribute("resetVersion")?.Value ?? string.Empty;
                var optional = element.Attribute("optional")?.Value ?? string.Empty;

                List<string> models = new List<string>();
                var modelElements = element.Elements("model");
                // A model element without a name attribute adds an empty string to the list.
                models.AddRange(modelElements?.Select(model => model.Attribute("name")?.Value ?? string.Empty));

                var groupElements = element.Elements("model-group");
                if (groupElements != null)
                {
                    foreach (var groupElement in groupElements)
                    {
                        var groupName = groupElement.Attribute("name").Value ?? string.Empty;
                        // References to groups not defined at the top level are skipped silently;
                        // a model listed both directly and through a group appears twice.
                        if (_modelGroups.ContainsKey(groupName))
                        {
                            models.AddRange(_modelGroups[groupName]);
                        }
                    }
                }

                firmwares[key] = new FirmwareItem(
                      key: key,
                      models: models.ToArray(),
                      type: type,
                      category: category,
                      compLogic: compLogic,
                      codename: codename,
                      resetVersion: resetVersion,
                      optional: optional);
            }

            firmwareElements = document.Root.Elements("firmware-category");
            if (firmwareElements == null)
            {
                return;
            }

            // Each firmware-category maps a substring keyword to a category name, and also records
            // the category's info types.
            foreach (var element in firmwareElements)
            {
                string keyword = element.Attribute("keyword").Value;
                string category = element.Attribute("category").Value;
                string kmFirmwareInfoType = element.Attribute("kmFirmwareInfoType")?.Value ?? string.Empty;
                string kmFirmwareInfoDetailType = element.Attribute("kmFirmwareInfoDetailType")?.Value ?? string.Empty;

                categories[keyword] = category;
                // These two maps are keyed by category, so when several keywords share a category
                // the last element's type values win.
                KmFirmwareInfoTypes[category] = kmFirmwareInfoType;
                KmFirmwareInfoDetailTypes[category] = kmFirmwareInfoDetailType;

            }
        }

        /// <summary>
        /// Groups with an empty or missing name are skipped, and a repeated group name starts a new
        /// empty list that replaces the earlier one.
        /// </summary>
        private static void LoadModelGroups(XDocument document, out Dictionary<string, List<string>> modelGroups, out Dictionary<string, string> certificateModels)
        {
            modelGroups = new Dictionary<string, List<string>>();
            var modelGroupElements = document.Root.Elements("model-group");
            certificateModels = new Dictionary<string, string>();

            if (modelGroupElements != null)
            {
                foreach (var modelGroupElement in modelGroupElements)
                {
                    var modelGroupName = modelGroupElement.Attribute("name")?.Value ?? string.Empty;
                    if (!string.Empty.Equals(modelGroupName))
                    {
                        modelGroups[modelGroupName] = new List<string>();
                        var modelElements = modelGroupElement.Elements("model");
                        if (modelElements != null)
                        {
                            foreach (var modelElement in modelElements)
                            {
                                var modelName = modelElement.Attribute("name")?.Value ?? string.Empty;

                                if (!string.IsNullOrEmpty(modelName))
                                {
                                    modelGroups[modelGroupName].Add(modelName);
                                }
                                // Resetting to empty on every occurrence means a model listed in
                                // several groups keeps only the certificate value of its last
                                // occurrence.
                                certificateModels[modelName] = string.Empty;
                                if (modelElement.Attribute("certificate") != null)
                                {
                                    var certificate = modelElement.Attribute("certificate")?.Value ?? string.Empty;

                                    if (!string.IsNullOrEmpty(certificate))
                                    {
                                        certificateModels[modelName] = certificate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static Dictionary<string, string> LoadOids()
        {
            var oids = new Dictionary<string, string>();
            // Every child element of the root is one OID entry: its tag name is the variable name
            // and its oid attribute, which is required, is the value.
            var oidElements = XDocument.Load(Path.Combine(Directory.GetCurrentDirectory(), "lib", "Conf", "snmp-oids.xml")).Root.Elements();
            if (oidElements != null)
            {
                foreach (var element in oidElements)
                {
                    if (element.NodeType != XmlNodeType.Comment)
                    {
                        var name = element.Name.LocalName;
                        if (!oids.ContainsKey(name))
                        {
                            var oid = element.Attribute(OID).Value;
                            oids.Add(name, oid);
                        }
                    }
                }
            }

            return oids;
        }

        public static ModelHandler Instance
        {
            get
            {
                // Only creation is locked; if the constructor throws, instance stays null and the
                // next access retries the load.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new ModelHandler();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets dictionary of OIDs and their variables.
        /// </summary>
        public Dictionary<string, string> OidsDictionary
        {
            get { return this.oidsDictionary; }
        }

        public List<string> Keywords
        {
            // Returns a new list, so callers can change it without affecting the categories.
            get { return this.categories.Select(pair => pair.Key).ToList(); }
        }

        public Dictionary<string, string> KmFirmwareInfoTypes
        {
            get { return this.kmFirmwareInfoTypes; }
        }

        public Dictionary<string, string> KmFirmwareInfoDetailTypes
        {
            get { return this.kmFirmwareInfoDetailTypes; }
        }

        /// <summary>
        /// Gets firmware by the specified key. 
        /// If given key is not found, this method truncates the key and finds firmware by that key.
        /// </summary>
        /// <returns>Found <see cref="FirmwareItem"/> instance, or null if not found.</returns>
        public FirmwareItem GetFirmwareByKey(string key)
        {
            return GetFirmwareByKey(key, exactMatch: false);
        }

        /// <summary>
        /// When exactMatch is false, a missing key is trimmed one character at a time: for "ABCD"
        /// it tries "ABC", then "AB", and stops before going below two characters; keys shorter
        /// than two characters always return null.
        /// </summary>
        public FirmwareItem GetFirmwareByKey(string key, bool exactMatch)
        {
            if (key == null || key.Length < 2)
            {
                return null;
            }

            if (firmwares.ContainsKey(key))
            {
                return firmwares[key];
            }

            if (!exactMatch)
            {
                string keyToFind = key.Substring(0, key.Length - 1);
                while (keyToFind.Length >= 2)
                {
                    if (firmwares.ContainsKey(keyToFind))
                    {
                        return firmwares[keyToFind];
                    }

                    keyToFind = keyToFind.Substring(0, keyToFind.Length - 1);
                }
            }

            return null;
        }

        public string GetCategoryByKeyword(string keyword)
        {
            // This keyword is checked before the configured keywords, so it cannot be overridden
            // by Firmwares.xml.
            if (keyword.Contains("VER_CLUT2"))
            {
                return "Color Table 2";
            }

            // Matching is by substring, and the first configured keyword found in enumeration
            // order wins; when none matches, the result is "Other".
            foreach (var pair in this.categories)
            {
                if (keyword.Contains(pair.Key))
                {
                    return pair.Value;
                }
            }

            return "Other";
        }

        /// <summary>
        /// True when the key of any firmware with this codename appears anywhere in the master file
        /// text; matching is by case-sensitive substring.
        /// </summary>
        public bool IsFirmwareForCodename(string masterFileContents, string codename)
        {
            return this.firmwares.Where(pair => pair.Value.Codename != null && pair.Value.Codename.Equals(codename))
                                 .Select(pair => pair.Key)
                                 .Any(masterFileContents.Contains);
        }

        public bool IsModelMatchCodename(string model, string codename)
        {
            try
            {
                List<string> modelNameList = new List<string>();
                // Models from every firmware sharing the codename are merged, so a model matches
                // if any of them lists it.
                foreach (var pair in firmwares)
                {
                    if (pair.Value.Codename != null && pair.Value.Codename.Equals(codename))
                    {
                        modelNameList.AddRange(pair.Value.Models);
                    }
                }

                return modelNameList.Any(m => m.Equals(model));
            }
            catch (Exception)
            {
                // Any exception during the scan is reported as no match rather than passed to the
                // caller.
                return false;
            }
            
        }

        public bool DoesModelSupportUpgradeBySoap(string modelName)
        {
            // Membership is resolved through DoesBelongToAnyGroup, so a group name that
            // Firmwares.xml does not define simply never matches.
            var groups = new []{
                ModelGroupName.Venus2,
                ModelGroupName.Gaia2,
                ModelGroupName.Zeus2,
                ModelGroupName.Mercury2,
                ModelGroupName.Jupiter2,
                ModelGroupName.Tomcat,
                ModelGroupName.Prius3540,
                ModelGroupName.Tomcat2,
                ModelGroupName.Zeus3,
                ModelGroupName.Mercury3,
                ModelGroupName.Iris,
                ModelGroupName.Iris_High,
                ModelGroupName.Iris_Low,
                ModelGroupName.Iris_Mono,
                ModelGroupName.IrisPrinter};

            return DoesBelongToAnyGroup(modelName, groups);
        }
        public bool isDeviceWisecore4(string modelName)
        {
            // These groups are checked the same way as in DoesModelSupportUpgradeBySoap, against
            // the groups loaded from Firmwares.xml.
            var modelGroups = new[]{
                ModelGroupName._6thPlus,
                ModelGroupName.Matsuri2_High,
                ModelGroupName.Matsuri2_Low,
                ModelGroupName.Hanabi2_High,
                ModelGroupName.Hanabi2_Low};

            return DoesBelongToAnyGroup(modelName, modelGroups);
        }

        public bool DoesBelongToAnyGroup(string modelName, IEnumerable<string> groupNames)
        {
            var result = false;
            if (groupNames != null)
            {
                // Names not defined as groups are dropped first, so the dictionary lookup below
                // cannot miss; a null list yields false.
                var enumerable = new List<string>(groupNames).Where(_modelGroups.Keys.ToList().Contains);
                // The model name must match an entry exactly, including case.
                result = enumerable.Any(alphard => _modelGroups[alphard].Contains(modelName));
            }

            return result;
        }

        public bool IsSupportCertificateValidation(string modelName)
        {
            // Substring test on the certificate text: "true" passes and "True" does not; unknown
            // models return false.
            return _certificateModels.ContainsKey(modelName) && _certificateModels[modelName].Contains("true");
        }
    }
}
