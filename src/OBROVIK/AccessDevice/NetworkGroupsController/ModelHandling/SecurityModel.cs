/*
 * Holds what a model allows for login and authentication, as filled in from the security settings
 * XML: one flag per supported option, the permitted server type names, and length and character
 * limits for text fields. Three questions can be answered from this data: which allowed server
 * type matches a given code, whether domain names can be entered as a list, and whether any
 * LDAP-related user property setting is present. Clone returns a copy with its own server type
 * list.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    public sealed class SecurityModel
    {
        /// <summary>
        /// Find server type in requested list
        /// </summary>
        /// <param name="type">Pattern-search type</param>
        /// <returns></returns>
        public string GetServerTypeText(string type)
        {
            string retvalue = string.Empty;
            // Takes the text after the first underscore. With no underscore, IndexOf gives -1, so
            // the whole string is used. For example, "srv_LDAP" becomes "ldap" and returns the
            // first allowed entry containing it, such as "openldap". Only the search text is
            // lowercased, so an entry written "LDAP" would not match. Both type and
            // AllowServerTypes must be non-null.
            int pos = type.IndexOf("_");
            string typeText = type.Substring(pos + 1);
            foreach (var serverType in AllowServerTypes)
            {
                // An input ending in an underscore leaves an empty search text, which is found in
                // every entry, so the first entry is returned. When nothing matches, the result
                // stays empty.
                if (serverType.IndexOf(typeText.ToLower()) > -1)
                {
                    retvalue = serverType;
                    break;
                }
            }
            return retvalue;
        }

        #region Properties

        public string ModelName { get; set; }

        public string ModelType { get; set; }

        public PACControllerType ProtocolType { get; set; }

        public bool AllowEnableUserLogin { get; set; }

        public bool AllowNetworkAuthentication { get; set; }

        public bool AllowLocalAuthentication { get; set; }

        public bool AllowPermitUnknownJob { get; set; }

        public List<string> AllowServerTypes { get; set; }

        public FieldDescription ServerName { get; set; }
        public FieldDescription DomainName { get; set; }
        public Int32 DomainNamesListSize { get; set; }

        /// <summary>
        /// True only when the size is above zero. The default of 0, used when the attribute is
        /// missing, keeps the list off.
        /// </summary>
        public bool AllowDomainNamesList
        {
            get { return DomainNamesListSize > 0; }
        }

        public FieldDescription LdapServerName { get; set; }
        public FieldDescription Name1Name { get; set; }
        public FieldDescription Name2Name { get; set; }
        public FieldDescription EmailName { get; set; }

        public bool AllowObtainNetworkUserProperty { get; set; }
        public bool AllowLdapPortNumber { get; set; }
        public bool AllowLdapEncryption { get; set; }
        public bool AllowSearchTimeout { get; set; }
        public bool AllowLdapAuthenticationType { get; set; }

        public bool CheckBRAVALIAVersion { get; set; }

        public bool AllowPortNumber { get; set; }

        public bool AllowPortNumberPossible { get; set; }

        public bool AllowPasswordLogin { get; set; }

        public bool AllowPinLogin { get; set; }

        public bool AllowKeyboardLogin { get; set; }

        public bool AllowLocalAuthorization { get; set; }

        public bool AllowSimpleLogin { get; set; }
        #endregion

        #region Methods

        public bool IsNetworkUserPropertySupported()
        {
            // True if any of the five LDAP option flags is set or any of the four LDAP field
            // descriptions exists.
            return AllowObtainNetworkUserProperty || AllowLdapPortNumber || AllowSearchTimeout || AllowLdapEncryption ||
                   AllowLdapAuthenticationType || LdapServerName != null || Name1Name != null || Name2Name != null ||
                   EmailName != null;
        }

        public object Clone()
        {
            // MemberwiseClone copies value properties and shares references. The steps below give
            // the clone a new list, and replace each non-null FieldDescription with the result of
            // its Clone. Strings are immutable, so sharing them is harmless.
            var obj = (SecurityModel) MemberwiseClone();

            if (AllowServerTypes != null)
                obj.AllowServerTypes = new List<string>(AllowServerTypes);

            if (ServerName != null)
                obj.ServerName = (FieldDescription)ServerName.Clone();
            if (DomainName != null)
                obj.DomainName = (FieldDescription)DomainName.Clone();
            if (LdapServerName != null)
                obj.LdapServerName = (FieldDescription)LdapServerName.Clone();
            if (Name1Name != null)
                obj.Name1Name = (FieldDescription)Name1Name.Clone();
            if (Name2Name != null)
                obj.Name2Name = (FieldDescription)Name2Name.Clone();
            if (EmailName != null)
                obj.EmailName = (FieldDescription)EmailName.Clone();

            return obj;
        }

        #endregion
    }
}
