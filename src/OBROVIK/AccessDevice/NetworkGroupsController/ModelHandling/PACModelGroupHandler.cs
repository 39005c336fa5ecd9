/*
 * Turns printer model descriptions in the inherited XML Document, whose file name is set to
 * conf/PACModelGroup.xml, into PACModel objects that record which operations each model supports.
 * A caller asks by model name. GetPACModel returns a cached result or calls LoadPACModel.
 * LoadPACModel finds the first model element with that name attribute, climbs two levels to the
 * element holding the group's attributes and restriction list, and copies them into a new
 * PACModel. CheckModel only tests whether such an element exists, and all lookups need Document to
 * be loaded first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;

namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    internal sealed class PACModelGroupHandler : BaseHandler
    {
        #region Members

        /// <summary>
        /// Cache keyed by model name. Names with no match are stored as null, so a missing model is
        /// searched only once. Nothing in this class removes entries.
        /// </summary>
        private readonly Dictionary<string, PACModel> _modelMap;

        #endregion

        #region Attributes

        /// <summary>
        /// Attribute names read from the element two levels above a matching model element. Any
        /// missing attribute leaves the PACModel property at its default value.
        /// </summary>
        private const string MaxGroupsAttribute = "max-groups";
        private const string ModelTypeAttibute = "id";
        private const string PACControllerAttribute = "pacController";
        private const string ColorAttribute = "color";
        private const string CheckBRAVALIAVersionAttribute = "checkBRAVALIAVersion";
        private const string SearchModelString = @"//model[@name='{0}']";
        #endregion

        #region DefaultAttrs

        private const string FieldNameAttibute = "name";
        private const string LengthAttribute = "len";
        private const string CharactersAttibute = "chars";

        #endregion

        #region Restrictions

        /// <summary>
        /// Child element names under restriction-list, matched exactly and case-sensitively. Each
        /// one sets one or more Support flags to true.
        /// </summary>
        private const string RestrictionListElement = "restriction-list";
        private const string RestrictionPrintBlackAndWhite = "restriction-print-black-and-white";
        private const string RestrictionPrintFullColor = "restriction-print-full-color";
        private const string RestrictionCopyBlackAndWhite = "restriction-copy-black-and-white";
        private const string RestrictionCopySingleColor = "restriction-copy-single-color";
        private const string RestrictionCopyFullColor = "restriction-copy-full-color";
        private const string RestrictionFaxTX = "restriction-fax-tx";
        private const string RestrictionSend = "restriction-send";
        private const string RestrictionStoreInBox = "restriction-storing-in-box";
        private const string RestrictionStoringInMemory = "restriction-storing-in-memory";
        private const string RestrictionCopyPrintDuplex = "restriction-copy-print-duplex";
        private const string RestrictionCopyPrintCombination = "restriction-copy-print-combination";
        private const string RestrictionCopyPrintEcoPrint = "restriction-copy-print-ecoprint";
        private const string RestrictionsAll = "restrictions-all";
        private const string RestrictionsAllExceptColorRestrictions = "restrictions-all-except-color-restrictions";
        #endregion

        #region Constructr

        /// <summary>
        /// Initialize
        /// </summary>
        public PACModelGroupHandler()
        {
            _modelMap = new Dictionary<string, PACModel>();
            // PATH_FILE_HANDLER is a static field, so its initializer has already run when this
            // constructor reads it.
            HandlerFileName = PATH_FILE_HANDLER;
        }

        #endregion

        #region Public

        /// <summary>
        /// Check existing model
        /// </summary>
        /// <param name="modeName"></param>
        /// <returns></returns>
        public bool CheckModel(string modeName)
        {
            if (Document == null)
            {
                ThrowNotInitedException(this);
            }

            // True when at least one model element has exactly this name. No PACModel is built and
            // the cache is left unchanged.
            return Document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
        }

        /// <summary>
        /// Get model object by name (load from file in first time)
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public PACModel GetPACModel(string modelName)
        {
            // On a cache miss the load result is stored even when it is null. A null modelName
            // makes the dictionary throw ArgumentNullException.
            if (!_modelMap.ContainsKey(modelName))
            {
                _modelMap[modelName] = LoadPACModel(modelName);
            }

            return _modelMap[modelName];
        }

        #endregion

        #region Private

        /// <summary>
        /// Search model by name (load from file each time)
        /// </summary>
        /// <param name="modeName"></param>
        /// <returns></returns>
        private PACModel LoadPACModel(string modeName)
        {
            // Stays null when no model element matches, and that null is what the caller receives
            // and caches.
            PACModel model = null;

            if (Document == null)
            {
                ThrowNotInitedException(this);
            }

            var modelNode = Document.SelectSingleNode(string.Format(SearchModelString, modeName));
            if (modelNode != null)
            {
                model = new PACModel {ModelName = modeName};
                // The settings belong to the model element's grandparent: for a layout descriptor
                // > wrapper > model, the descriptor is used. As a result, every model listed under
                // the same descriptor gets identical values.
                var modelDescNode = modelNode.ParentNode.ParentNode;
                var modelIdAttr = modelDescNode.Attributes[ModelTypeAttibute];
                if (modelIdAttr != null)
                {
                    model.ModelType = modelIdAttr.Value;
                }
                var maxGroupsAttr = modelDescNode.Attributes[MaxGroupsAttribute];
                if (maxGroupsAttr != null)
                {
                    // Convert.ToInt32 throws FormatException on text such as "ten". The exception
                    // ends the load before anything is stored in the cache.
                    model.MaxGroups = Convert.ToInt32(maxGroupsAttr.Value);
                }

                var protocolTypeAttr = modelDescNode.Attributes[PACControllerAttribute];
                if (protocolTypeAttr != null)
                {
                    // The integer is cast without a range check, so a value with no matching
                    // PACControllerType member is kept as it is.
                    model.ProtocolType = (PACControllerType) (Convert.ToInt32(protocolTypeAttr.Value));
                }

                var colorTypeAttr = modelDescNode.Attributes[ColorAttribute];
                if (colorTypeAttr != null)
                {
                    // Convert.ToBoolean accepts true or false in any letter case; any other text
                    // throws FormatException.
                    model.Color = Convert.ToBoolean(colorTypeAttr.Value);
                }

                var checkBravaLiaVersionAttr = modelDescNode.Attributes[CheckBRAVALIAVersionAttribute];
                if (checkBravaLiaVersionAttr != null)
                {
                    model.CheckBRAVALIAVersion = Convert.ToBoolean(checkBravaLiaVersionAttr.Value);
                }

                // Обработка доступных действий
                var restrictionNode = modelDescNode.SelectSingleNode(RestrictionListElement);
                // Without a restriction-list, every Support flag stays false.
                if (restrictionNode != null)
                {
                    // ChildNodes also yields comment nodes, whose names such as #comment match no
                    // case and are skipped. Flags are only ever set to true, so the order of
                    // elements and any duplicates make no difference.
                    foreach (XmlNode restrictionDesc in restrictionNode.ChildNodes)
                    {
                        var restrictionName = restrictionDesc.Name;
                        switch (restrictionName)
                        {
                            case RestrictionPrintBlackAndWhite:
                                model.SupportPrintBlackAndWhite = true;
                                break;
                            case RestrictionPrintFullColor:
                                model.SupportPrintFullColor = true;
                                break;
                            case RestrictionCopyBlackAndWhite:
                                model.SupportCopyBlackAndWhite = true;
                                break;
                            case RestrictionCopySingleColor:
                                model.SupportCopySingleColor = true;
                                break;
                            case RestrictionCopyFullColor:
                                model.SupportCopyFullColor = true;
                                break;
                            case RestrictionFaxTX:
                                model.SupportFaxTx = true;
                                break;
                            case RestrictionSend:
                                model.SupportSend = true;
                                break;
                            case RestrictionStoreInBox:
                                model.SupportStoreInBox = true;
                                break;
                            case RestrictionStoringInMemory:
                                model.SupportStoringInMemory = true;
                                break;
                            case RestrictionCopyPrintDuplex:
                                model.SupportCopyDuplex = true;
                                break;
                            case RestrictionCopyPrintCombination:
                                model.SupportCopyCombination = true;
                                break;
                            case RestrictionCopyPrintEcoPrint:
                                model.SupportCopyEcoPrint = true;
                                break;
                            case RestrictionsAll:
                                // Sets all twelve Support flags.
                                model.SupportPrintBlackAndWhite = model.SupportPrintFullColor =
                                    model.SupportCopyBlackAndWhite = model.SupportCopySingleColor =
                                        model.SupportCopyFullColor = model.SupportFaxTx =
                                            model.SupportSend = model.SupportStoreInBox =
                                                model.SupportStoringInMemory = model.SupportCopyDuplex =
                                                    model.SupportCopyCombination = model.SupportCopyEcoPrint = true;
                                break;
                            case RestrictionsAllExceptColorRestrictions:
                                // Sets six flags. The full-color, single-color, duplex,
                                // combination and eco-print flags stay false unless their own
                                // elements also appear.
                                model.SupportPrintBlackAndWhite = model.SupportCopyBlackAndWhite =
                                    model.SupportFaxTx = model.SupportSend = model.SupportStoreInBox =
                                        model.SupportStoringInMemory = true;
                                break;
                        }
                    }
                }
            }
            return model;
        }

        private static FieldDescription FillFieldDescription(XmlNode node)
        {
            FieldDescription description = new FieldDescription();

            var lengthAttr = node.Attributes[LengthAttribute];
            var charAttr = node.Attributes[CharactersAttibute];
            if (lengthAttr != null)
            {
                description.Length = Convert.ToInt32(lengthAttr.Value);
            }
            if (charAttr != null)
            {
                description.CharacterSet = charAttr.Value;
            }
            return description;
        }

        #endregion

        #region Consts

        /// <summary>
        /// Relative path built with the platform's separator, for example conf\PACModelGroup.xml on
        /// Windows.
        /// </summary>
        static readonly string PATH_FILE_HANDLER = Path.Combine("conf", "PACModelGroup.xml");

        #endregion

    }
}
