/*
 * Reads user-management capabilities for device models from the UserModelGroup.xml configuration
 * and caches one UserModel per model name. Models are grouped in the XML: each model element sits
 * two levels below a group element. The group's attributes give the type, the user and simple
 * login limits and the default admin flag, and the children of its fields-list name the supported
 * fields and job restrictions. On the first request for a name, GetUserModel calls LoadUserModel,
 * which reads the group, turns field nodes into FieldDescription objects, then queries the model's
 * DeviceController for five vector properties to fill the option lists. The inherited document
 * must be loaded before any lookup, otherwise ThrowNotInitedException is called.
 */
namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using OBROVIK.AccessDevice.DeviceController;

    /// <summary>
    /// Relies on BaseHandler for document, HANDLER_FILENAME and ThrowNotInitedException, which are
    /// used below but not declared here.
    /// </summary>
    internal class UserModelGroupHandler : BaseHandler
    {
        // ReSharper disable once InconsistentNaming
        private const string MaxUsersAttribute = "max-users";
        /// <summary>
        /// Attribute names read from the group element. Lookups use these literal strings, so they
        /// must match the XML text exactly.
        /// </summary>
        private const string DeleteDefaultAdminAttribut = "delete-defaul-admin";
        private const string ModelTypeAttibute = "id";
        // ReSharper disable once InconsistentNaming
        private const string FieldNameAttibute = "name";
        // ReSharper disable once InconsistentNaming
        private const string SearchModelString = "//model[@name='{0}']";
        // ReSharper disable once InconsistentNaming
        private const string FieldListElement = "fields-list";
        const string SecurityListElement = "security-list";
        // ReSharper disable once InconsistentNaming
        private const string SecurityDescNode = "security-desc";
        // ReSharper disable once InconsistentNaming
        private const string LengthAttribute = "len";
        // ReSharper disable once InconsistentNaming
        private const string CharactersAttibute = "chars";
        // ReSharper disable once InconsistentNaming
        private const string JCKCharactersAttibute = "jckchars";

        // ReSharper disable once InconsistentNaming
        private const string UserName = "user-name";
        // ReSharper disable once InconsistentNaming
        private const string UserLogin = "user-login";
        // ReSharper disable once InconsistentNaming
        private const string UserPassword = "user-password";
        // ReSharper disable once InconsistentNaming
        private const string UserEmail = "user-email";
        // ReSharper disable once InconsistentNaming
        private const string UserAccountCode = "user-acc-code";
        // ReSharper disable once InconsistentNaming
        private const string UserAuthority = "user-authority";
        // ReSharper disable once InconsistentNaming
        private const string UserNameKana = "user-name-kana";
        // ReSharper disable once InconsistentNaming
        private const string UserLanguage = "user-language";
        // ReSharper disable once InconsistentNaming
        private const string UserDefaultOperation = "user-default-operation";
        // ReSharper disable once InconsistentNaming
        private const string UserSendDefaultOperation = "user-send-default-operation";
        // ReSharper disable once InconsistentNaming
        private const string UserDefaultAddressBookType = "user-default-addressbook-type";
        // ReSharper disable once InconsistentNaming
        private const string UserDefaultApplication = "user-default-application";
        // ReSharper disable once InconsistentNaming
        private const string UserFavApplDefaultOperation = "user-fav-appl-default-operation";
        // ReSharper disable once InconsistentNaming
        private const string UserIdCardInformation = "user-id-card-information";

        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionPrintBlackAndWhite = "user-restriction-print-black-and-white";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionPrintFullColor = "user-restriction-print-full-color";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionCopyBlackAndWhit = "user-restriction-copy-black-and-white";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionCopySingleColor = "user-restriction-copy-single-color";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionCopyFullColor = "user-restriction-copy-full-color";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionDuplex = "user-restriction-duplex";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionCombine = "user-restriction-combine";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionEcoPrint = "user-restriction-eco-print";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionFaxTX = "user-restriction-fax-tx";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionSend = "user-restriction-send";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionStoreInBox = "user-restriction-storing-in-box";
        // ReSharper disable once InconsistentNaming
        private const string UserRestrictionStoringInMemory = "user-restriction-storing-in-memory";

        // ReSharper disable once InconsistentNaming
        private const string MaxSimpleLoginsAttribute = "max-simple-logins";
        // ReSharper disable once InconsistentNaming
        private const string SimpleLoginName = "simple-login-name";
        // ReSharper disable once InconsistentNaming
        private const string SimpleLoginUserName = "simple-login-user-name";
        // ReSharper disable once InconsistentNaming
        private const string SimpleLoginPassword = "simple-login-password";

        /// <summary>
        /// Device property identifiers passed to DeviceController.GetProperty; each is expected to
        /// return a RequestResult whose VectorValue lists option strings. Here the numbers serve
        /// only as keys.
        /// </summary>
        private const int UserLanguagePropertyId = 2104167;
        private const int DefaultOperationPropertyId = 2104262;
        private const int DefaultAddressBookTypePropertyId = 2127952;
        private const int SendDefaultOperationPropertyId = 2104390;
        private const int FavApplDefaultOperationPropertyId = 2104431;

        /// <summary>
        /// Словарь моделей
        /// </summary>
        private Dictionary<string, UserModel> modelDictionary;

        /// <summary>
        /// The cache starts empty and GetUserModel fills it on demand.
        /// </summary>
        public UserModelGroupHandler()
        {
            modelDictionary = new Dictionary<string, UserModel>();
            // Relative path built from the Conf folder and UserModelGroup.xml, stored for the base
            // handler.
            HANDLER_FILENAME = Path.Combine("Conf", "UserModelGroup.xml");
        }

        /// <summary>
        /// Проверка наличия модели
        /// </summary>
        /// <param name="modeName">Название модели</param>
        /// <returns>True если модель найдена</returns>
        public bool CheckModel(string modeName)
        {
            // Calls ThrowNotInitedException when the configuration has not been loaded yet.
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // The // prefix searches the whole document, so any model element with that name
            // attribute counts, whatever group it belongs to.
            return document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
        }

        /// <summary>
        /// Получение модели по ее имени
        /// </summary>
        public UserModel GetUserModel(string modelName)
        {
            //Если модель еще не был подключена
            if (!modelDictionary.ContainsKey(modelName))
            {
                // Each name is loaded at most once. A name with no matching model stores null, and
                // later calls return that cached null without reading the XML or querying the
                // device again.
                modelDictionary[modelName] = LoadUserModel(modelName);
            }

            // Returns the cached instance, so every caller shares, and can change, the same
            // UserModel object.
            return modelDictionary[modelName];
        }

        /// <summary>
        /// Загрузка модели из хэндлера
        /// </summary>
        /// <param name="modeName">Название модели</param>
        /// <returns>Классом-описателем модели</returns>
        private UserModel LoadUserModel(string modeName)
        {
            // Stays null when the model is not found, and the caller caches that null.
            UserModel returnValue = null;

            // The guard is repeated here because GetUserModel calls this method without checking
            // document itself.
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // The model name is formatted straight into the XPath string, and the first matching
            // model element is used.
            XmlNode placeForSearch = document.SelectSingleNode(string.Format(SearchModelString, modeName));

            if (placeForSearch != null)
            {
                // A model is created only once its element is found, so every value set below
                // belongs to a matched model.
                returnValue = new UserModel();
                // The requested name is stored as given, not read back from the XML.
                returnValue.ModelName = modeName;

                // Settings live two levels above the model element: for a model nested as
                // group/container/model, the group element is read. Every model listed in one
                // group therefore shares the same limits and fields.
                XmlNode modelNames = placeForSearch.ParentNode.ParentNode;

                // Each group attribute is optional; when one is missing, the UserModel default
                // (null, 0 or false) stays.
                XmlAttribute attributeType = modelNames.Attributes[ModelTypeAttibute];
                if (attributeType != null)
                {
                    returnValue.ModelType = attributeType.Value;
                }

                XmlAttribute attributeMax = modelNames.Attributes[MaxUsersAttribute];
                if (attributeMax != null)
                {
                    // Convert.ToInt32 throws FormatException for non-numeric text, so a bad
                    // max-users value stops loading.
                    returnValue.MaxUsers = Convert.ToInt32(attributeMax.Value);
                }

                XmlAttribute attributeDelDefaultAdmin = modelNames.Attributes[DeleteDefaultAdminAttribut];
                if (attributeDelDefaultAdmin != null)
                {
                    // Boolean.Parse accepts true or false in any letter case and throws on
                    // anything else.
                    returnValue.IsDeleteDefaultAdmin = Boolean.Parse(attributeDelDefaultAdmin.Value);
                }

                XmlAttribute attributeMaxSimpleLogins = modelNames.Attributes[MaxSimpleLoginsAttribute];
                if (attributeMaxSimpleLogins != null)
                {
                    // Same conversion rule as max-users; this value later decides
                    // IsSimpleLoginsSupported.
                    returnValue.MaxSipleLogins = Convert.ToInt32(attributeMaxSimpleLogins.Value);
                }

                // The group is expected to have a fields-list child. Each child describes one
                // supported field or restriction by its name attribute, and children without a
                // name attribute are skipped.
                foreach (XmlNode fieldNode in modelNames.SelectSingleNode(FieldListElement).ChildNodes)
                {
                    XmlAttribute attributeName = fieldNode.Attributes[FieldNameAttibute];
                    if (attributeName != null)
                    {
                        // Names that are not recognised are ignored; if a name repeats, the later
                        // node overwrites the earlier result.
                        switch (attributeName.Value)
                        {
                            case UserName:
                                // User fields get only a FieldDescription, and that non-null value
                                // is what the UserModel Is...Supported checks look for.
                                returnValue.UserName = FillFieldDescription(fieldNode);
                                break;
                            case UserLogin:
                                returnValue.UserLogin = FillFieldDescription(fieldNode);
                                break;
                            case UserPassword:
                                returnValue.UserPassword = FillFieldDescription(fieldNode);
                                break;
                            case UserEmail:
                                returnValue.UserEmail = FillFieldDescription(fieldNode);
                                break;
                            case UserAccountCode:
                                returnValue.UserAccountCode = FillFieldDescription(fieldNode);
                                break;
                            case UserAuthority:
                                returnValue.UserAuthority = FillFieldDescription(fieldNode);
                                break;
                            case UserNameKana:
                                returnValue.UserNameKana = FillFieldDescription(fieldNode);
                                break;
                            case UserLanguage:
                                returnValue.UserLanguage = FillFieldDescription(fieldNode);
                                break;
                            case UserDefaultOperation:
                                returnValue.UserDefaultOperation = FillFieldDescription(fieldNode);
                                break;
                            case UserSendDefaultOperation:
                                returnValue.UserSendDefaultOperation = FillFieldDescription(fieldNode);
                                break;
                            case UserDefaultAddressBookType:
                                returnValue.UserDefaultAddressBook = FillFieldDescription(fieldNode);
                                break;
                            case UserFavApplDefaultOperation:
                                returnValue.UserFavApplDefaultOperation = FillFieldDescription(fieldNode);
                                break;
                            case UserDefaultApplication:
                                returnValue.UserDefaultApplication = FillFieldDescription(fieldNode);
                                break;
                            case UserIdCardInformation:
                                returnValue.UserIdCardInformation = FillFieldDescription(fieldNode);
                                break;
                            // For these restrictions only their presence is recorded; the node's
                            // attributes are not read.
                            case UserRestrictionPrintBlackAndWhite:
                                returnValue.SupportPrintBlackAndWhite = true;
                                break;
                            case UserRestrictionPrintFullColor:
                                returnValue.SupportPrintFullColor = true;
                                break;
                            case UserRestrictionCopyBlackAndWhit:
                                returnValue.SupportCopyBlackAndWhite = true;
                                break;
                            case UserRestrictionCopySingleColor:
                                returnValue.SupportCopySingleColor = true;
                                break;
                            case UserRestrictionCopyFullColor:
                                returnValue.SupportCopyFullColor = true;
                                break;
                            // Duplex, combine and eco print also keep their allowed values from
                            // the node's children.
                            case UserRestrictionDuplex:
                                returnValue.SupportDuplex = FillFieldDescription(fieldNode);
                                // The values come from the same node's children, so a restriction
                                // listed with no children gives an empty list, not null.
                                returnValue.AllSupportDuplex = GetSupportedValues(fieldNode);
                                break;
                            case UserRestrictionCombine:
                                returnValue.SupportCombine = FillFieldDescription(fieldNode);
                                returnValue.AllSupportCombine = GetSupportedValues(fieldNode);
                                break;
                            case UserRestrictionEcoPrint:
                                returnValue.SupportEcoPrint = FillFieldDescription(fieldNode);
                                returnValue.AllSupportEcoPrint = GetSupportedValues(fieldNode);
                                break;
                            case UserRestrictionFaxTX:
                                returnValue.SupportFaxTx = true;
                                break;
                            case UserRestrictionSend:
                                returnValue.SupportSend = true;
                                break;
                            case UserRestrictionStoreInBox:
                                returnValue.SupportStoreInBox = true;
                                break;
                            case UserRestrictionStoringInMemory:
                                returnValue.SupportStoringInMemory = true;
                                break;
                            case SimpleLoginName:
                                returnValue.SimpleLoginName = FillFieldDescription(fieldNode);
                                break;
                            case SimpleLoginUserName:
                                returnValue.SimpleLoginUserName = FillFieldDescription(fieldNode);
                                break;
                            case SimpleLoginPassword:
                                returnValue.SimpleLoginPassword = FillFieldDescription(fieldNode);
                                break;
                        }
                    }
                }

                // The controller is looked up by the same model name, and the five property
                // queries below all go through it once the XML part is done.
                var deviceController = OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modeName);

                // Created before the query, so the list is non-null even when the device returns
                // no values.
                returnValue.AllLanguages = new List<string>();

                // The result is cast to RequestResult, so GetProperty must return that type for
                // this id. A null or empty VectorValue leaves the list empty.
                var propertyRequestResultLang = (RequestResult)deviceController.GetProperty(UserLanguagePropertyId);
                if (propertyRequestResultLang.VectorValue != null && propertyRequestResultLang.VectorValue.Count > 0)
                {
                    foreach (string value in propertyRequestResultLang.VectorValue)
                    {
                        // Entries that contain STUB anywhere (the match is case-sensitive) are
                        // dropped: values en, STUB_1, ja give the list en, ja.
                        if (!value.Contains("STUB"))
                        {
                            returnValue.AllLanguages.Add(value);
                        }
                    }
                }

                // The remaining four properties follow the same pattern: new list, query, skip
                // STUB entries.
                returnValue.AllOperations = new List<string>();

                var propertyRequestResultOperations = (RequestResult)deviceController.GetProperty(DefaultOperationPropertyId);
                if (propertyRequestResultOperations.VectorValue != null && propertyRequestResultOperations.VectorValue.Count > 0)
                {
                    foreach (string value in propertyRequestResultOperations.VectorValue)
                    {
                        if (!value.Contains("STUB"))
                        {
                            returnValue.AllOperations.Add(value);
                        }
                    }
                }

                returnValue.AllAddressBookTypes = new List<string>();

                // Address book types fill AllAddressBookTypes, while the field description for the
                // default address book came from the XML under its own name.
                var propertyRequestResultAddressTypes = (RequestResult)deviceController.GetProperty(DefaultAddressBookTypePropertyId);

                if (propertyRequestResultAddressTypes.VectorValue != null && propertyRequestResultAddressTypes.VectorValue.Count > 0)
                {
                    foreach (string value in propertyRequestResultAddressTypes.VectorValue)
                    {
                        if (!value.Contains("STUB"))
                        {
                            returnValue.AllAddressBookTypes.Add(value);
                        }
                    }
                }

                returnValue.AllSendOperations = new List<string>();

                // Send operations use their own property id, separate from the general default
                // operation list.
                var propertyRequestResultSendOperations = (RequestResult)deviceController.GetProperty(SendDefaultOperationPropertyId);

                if (propertyRequestResultSendOperations.VectorValue != null && propertyRequestResultSendOperations.VectorValue.Count > 0)
                {
                    foreach (string value in propertyRequestResultSendOperations.VectorValue)
                    {
                        if (!value.Contains("STUB"))
                        {
                            returnValue.AllSendOperations.Add(value);
                        }
                    }
                }

                returnValue.AllFavApplOperations = new List<string>();

                // Last device query; after it the filled model goes back to GetUserModel to be
                // cached.
                var propertyRequestAllFavApplOperations = (RequestResult)deviceController.GetProperty(FavApplDefaultOperationPropertyId);

                if (propertyRequestAllFavApplOperations.VectorValue != null && propertyRequestAllFavApplOperations.VectorValue.Count > 0)
                {
                    foreach (string value in propertyRequestAllFavApplOperations.VectorValue)
                    {
                        if (!value.Contains("STUB"))
                        {
                            returnValue.AllFavApplOperations.Add(value);
                        }
                    }
                }
            }

            // Null when no model element matched the name.
            return returnValue;
        }

        /// <summary>
        /// Collects the val attribute of each child node in document order. A node with no children
        /// gives an empty list rather than null.
        /// </summary>
        private List<string> GetSupportedValues(XmlNode node)
        {
            List<string> returnValue = new List<string>();

            if (node.HasChildNodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Every child is expected to carry a val attribute, since its Value is read
                    // without a check.
                    returnValue.Add(childNode.Attributes["val"].Value);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the length and character set limits for one field from its len, chars and
        /// jckchars attributes; any absent attribute leaves the FieldDescription default.
        /// </summary>
        private static FieldDescription FillFieldDescription(XmlNode node)
        {
            // A new instance for each field node, so models never share descriptions.
            FieldDescription returnValue = new FieldDescription();

            var lengthAttribute = node.Attributes[LengthAttribute];
            var charactersAttibute = node.Attributes[CharactersAttibute];
            var jckAttribute = node.Attributes[JCKCharactersAttibute];

            if (lengthAttribute != null)
            {
                // len must be an integer string, or Convert.ToInt32 throws.
                returnValue.Length = Convert.ToInt32(lengthAttribute.Value);
            }

            if (charactersAttibute != null)
            {
                // chars is stored as given; IsLoginUserNameUpnFormatSupported later compares it
                // with UPN.
                returnValue.CharacterSet = charactersAttibute.Value;
            }

            if (jckAttribute != null)
            {
                // jckchars goes into JapChKorCharacterSet, kept separate from the chars set.
                returnValue.JapChKorCharacterSet = jckAttribute.Value;
            }

            return returnValue;
        }
    }
}
