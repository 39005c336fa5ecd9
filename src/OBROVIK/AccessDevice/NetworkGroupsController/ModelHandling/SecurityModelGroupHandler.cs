/*
 * Reads each model's login and authentication capabilities from the inherited XML Document, whose
 * file name is set to conf/AuthSettingsGroup.xml, into SecurityModel objects. GetSecurityModel
 * returns a cached model or calls LoadSecurityModel. LoadSecurityModel finds the first model
 * element with the requested name, moves two levels up to the group element, copies its
 * attributes, then walks the children of security-list. These children come in two forms: named
 * security-desc elements giving length and character limits for a text field, and plain elements
 * whose presence turns on an Allow flag or, for server-types, fills the server type list. The
 * Document must be loaded before any lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    internal sealed class SecurityModelGroupHandler : BaseHandler
    {
        #region Members
        /// <summary>
        /// Cache keyed by model name. Names with no match are stored as null and never searched
        /// again. Nothing in this class removes entries.
        /// </summary>
        private readonly Dictionary<string, SecurityModel> _modelMap;
        #endregion

        #region Attributes

        /// <summary>
        /// Attributes read from the group element two levels above a model element. A missing
        /// attribute leaves the SecurityModel default (null, 0 or false).
        /// </summary>
        private const string ModelTypeAttibute = "id";
        private const string PACControllerAttribute = "pacController";
        private const string CheckBRAVALIAVersionAttribute = "checkBRAVALIAVersion";
        /// <summary>
        /// Its value becomes SecurityModel.DomainNamesListSize. Any value above zero turns on
        /// AllowDomainNamesList.
        /// </summary>
        private const string DomainNamesListSize = "domain-names-list-size";
        private const string SearchModelString = @"//model[@name='{0}']";
        #endregion

        #region Constants

        /// <summary>
        /// security-list is the container. Each security-desc child carries a name attribute that
        /// selects one of the FieldDescription properties.
        /// </summary>
        private const string SecurityListElement = "security-list";
        private const string SecurityDescNode = "security-desc";

        #region Elements

        private const string FieldNameAttibute = "name";
        private const string LengthAttribute = "len";
        private const string CharactersAttibute = "chars";

        #endregion

        #region Security Inspection Options

        /// <summary>
        /// Compared either with a security-desc name attribute (the six field names) or with a
        /// child element's name (the flags and server-types). Matching is exact and case-sensitive.
        /// </summary>
        private const string SecDomainName = "domain-name";
        private const string SecServerName = "server-name";
        private const string SecPortNumber = "port-number";
        private const string SecPortNumberPossible = "port-number-possible";
        private const string SecEnableLogin = "enable-user-login";
        private const string SecLocalAuth = "local-auth";
        private const string SecNetworkAuth  = "network-auth";
        private const string SecServerTypes = "server-types";
        /// <summary>
        /// Child element of server-types whose name attribute holds one allowed server type.
        /// </summary>
        private const string SecServerType = "server-type";
        private const string SecPermitUnknownJob = "permit-unknown-job";

        private const string SecLdapServerName = "ldapserver-name";
        private const string SecName1Name = "name1-name";
        private const string SecName2Name = "name2-name";
        private const string SecEMailName = "email-name";
        private const string SecObtainNetworkUserProperty = "obtain-network-user-property";
        private const string SecLdapPortNumber = "ldap-port-number";
        private const string SecLdapEncryption = "ldap-encryption";
        private const string SecSearchTimeout = "search-timeout";
        private const string SecLdapAuthenticationType = "ldap-authentication-type";
        #endregion

        #region Operation Modifications

        /// <summary>
        /// Element names that, when present, set the matching login or authorization Allow flag.
        /// </summary>
        private const string SecKeyboardLogin = "keyboard-login";
        private const string SecPasswordLogin = "password-login";
        private const string SecPinLogin = "pin-login";
        private const string SecLocalAuthorization = "local-authorization";
        private const string SecSimpleLogin = "simple-login";
        #endregion

        #endregion

        #region Constructr

        /// <summary>
        /// Initialize
        /// </summary>
        public SecurityModelGroupHandler()
        {
            _modelMap = new Dictionary<string, SecurityModel>();
            // PATH_FILE_HANDLER is a static field, so it is already initialized when this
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

            // True if some model element has exactly this name. Unlike GetSecurityModel, it builds
            // nothing and leaves the cache unchanged.
            return Document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
        }


        /// <summary>
        /// Get model by name from cache , if not  exist-load from filr
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public SecurityModel GetSecurityModel(string modelName)
        {
            // The first request for a name loads it, and the result is stored even when it is
            // null. A null name makes the dictionary throw ArgumentNullException.
            if (!_modelMap.ContainsKey(modelName))
            {
                _modelMap[modelName] = LoadSecurityModel(modelName);
            }

            return _modelMap[modelName];
        }

        #endregion

        #region Private

        /// <summary>
        /// Search model by name (no cache) - slow
        /// </summary>
        /// <param name="modeName"></param>
        /// <returns></returns>
        private SecurityModel LoadSecurityModel(string modeName)
        {
            // Returned as null when no model element matches.
            SecurityModel model = null;

            if (Document == null)
            {
                ThrowNotInitedException(this);
            }

            var modelNode = Document.SelectSingleNode(string.Format(SearchModelString, modeName));
            if (modelNode != null)
            {
                model = new SecurityModel {ModelName = modeName};
               
                // Settings belong to the model element's grandparent, so every model listed under
                // the same group element gets identical values.
                var modelDescNode = modelNode.ParentNode.ParentNode;
                var modelIdAttr = modelDescNode.Attributes[ModelTypeAttibute];
                if (modelIdAttr != null)
                {
                    model.ModelType = modelIdAttr.Value;
                }

                var protocolTypeAttr = modelDescNode.Attributes[PACControllerAttribute];
                if (protocolTypeAttr != null)
                {
                    // The integer is cast without a range check, so a value with no
                    // PACControllerType member is kept. Non-numeric text throws FormatException,
                    // which ends the load before anything is cached.
                    model.ProtocolType = (PACControllerType)(Convert.ToInt32(protocolTypeAttr.Value));
                }
                var checkBravaLiaVersionAttr = modelDescNode.Attributes[CheckBRAVALIAVersionAttribute];
                if (checkBravaLiaVersionAttr != null)
                {
                    // Accepts true or false in any letter case; any other text throws
                    // FormatException.
                    model.CheckBRAVALIAVersion = Convert.ToBoolean(checkBravaLiaVersionAttr.Value);
                }
                 
                var domainNamesListSize = modelDescNode.Attributes[DomainNamesListSize];
                if (domainNamesListSize != null)
                {
                    model.DomainNamesListSize = Convert.ToInt32(domainNamesListSize.Value);
                }

                // Разбираем описание Security, доступен вид список или плоская структура
                var securityDesc = modelDescNode.SelectSingleNode(SecurityListElement);
                // With no security-list, or an empty one, only the attributes above are set and
                // every Allow flag stays false.
                if (securityDesc != null && securityDesc.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in securityDesc.ChildNodes)
                    {
                        // Comment nodes are not security-desc elements. They fall into the flag
                        // switch, where names such as #comment match nothing.
                        if (node.Name.Equals(SecurityDescNode))
                        {
                            //Описается в списке, выделяем имя
                            var nodeName = node.Attributes[FieldNameAttibute];
                            // A security-desc without a name cannot be assigned to any field, so
                            // it is skipped.
                            if (nodeName == null)
                                continue;
                            //Определяем дальнейшие действия по имени справочника 
                            switch (nodeName.Value)
                            {
                                // A repeated name overwrites the earlier description, and an
                                // unknown name matches no case, so its node is ignored. Here
                                // continue behaves the same as break would, because nothing
                                // follows the switch in the loop.
                                case SecDomainName:
                                    model.DomainName = FillFieldDescription(node);
                                    continue;
                                case SecServerName:
                                    model.ServerName = FillFieldDescription(node);
                                    continue;
                                case SecLdapServerName:
                                    model.LdapServerName = FillFieldDescription(node);
                                    continue;
                                case SecName1Name:
                                    model.Name1Name = FillFieldDescription(node);
                                    continue;
                                case SecName2Name:
                                    model.Name2Name  = FillFieldDescription(node);
                                    continue;
                                case SecEMailName:
                                    model.EmailName = FillFieldDescription(node);
                                    continue;
                            }
                        }
                        else
                        {
                            // Flags are only ever set to true, never cleared, so repeated elements
                            // are harmless and their order does not matter.
                            switch (node.Name)
                            {
                                case SecEnableLogin:
                                    model.AllowEnableUserLogin = true;
                                    break;
                                case SecLocalAuth:
                                    model.AllowLocalAuthentication = true;
                                    break;
                                case SecNetworkAuth:
                                    model.AllowNetworkAuthentication  = true;
                                    break;
                                case SecPermitUnknownJob:
                                    model.AllowPermitUnknownJob = true;
                                    break;
                                case SecObtainNetworkUserProperty:
                                        model.AllowObtainNetworkUserProperty = true;
                                        break;
                                case SecPortNumber:
                                    model.AllowPortNumber = true;
                                    break;
                                case SecPortNumberPossible:
                                    model.AllowPortNumberPossible = true;
                                    break;
                                case SecLdapPortNumber:
                                    model.AllowLdapPortNumber = true;
                                    break;
                                case SecLdapEncryption:
                                    model.AllowLdapEncryption = true;
                                    break;
                                case SecSearchTimeout:
                                    model.AllowSearchTimeout = true;
                                    break;
                                case SecLdapAuthenticationType:
                                    model.AllowLdapAuthenticationType = true;
                                    break;
                                case SecKeyboardLogin: 
                                        model.AllowKeyboardLogin = true;
                                        break;
                                case SecPinLogin:
                                    model.AllowPinLogin = true;
                                    break;
                                case SecPasswordLogin:
                                    model.AllowPasswordLogin = true;
                                    break;
                                case SecLocalAuthorization: 
                                        model.AllowLocalAuthorization = true;
                                        break;
                                case SecSimpleLogin:
                                        model.AllowSimpleLogin = true;
                                        break;
                                case SecServerTypes:
                                        // A new list is created each time, so a second
                                        // server-types element replaces the first one's entries
                                        // instead of adding to them.
                                        model.AllowServerTypes = new List<string>();
                                        // SelectNodes with a bare name matches only direct
                                        // server-type children. An entry without a name attribute
                                        // is skipped; for example, children named ldap and smb
                                        // plus one unnamed child give a list of two.
                                        var nList = node.SelectNodes(SecServerType);
                                        foreach (XmlNode n in nList)
                                        {
                                            var type = n.Attributes[FieldNameAttibute];
                                            if(type != null)
                                                model.AllowServerTypes.Add(type.Value);
                                        }
                                        break;
                            }
                        }
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Builds a FieldDescription from a security-desc node. The len attribute becomes Length
        /// through Convert.ToInt32, which throws FormatException on non-numeric text, and chars
        /// becomes CharacterSet. A missing attribute leaves that property at its default.
        /// </summary>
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
        /// Relative path built with the platform's separator, for example
        /// conf\AuthSettingsGroup.xml on Windows.
        /// </summary>
        static readonly string PATH_FILE_HANDLER = Path.Combine("conf", "AuthSettingsGroup.xml");

        #endregion

    }
}
