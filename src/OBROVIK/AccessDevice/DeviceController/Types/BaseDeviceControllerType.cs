/*
 * Serializes chosen public properties of a derived settings object to child XML elements and reads
 * them back by reflection. A subclass fills three name lists in Init, which the constructor calls
 * after creating the lists and fetching the string and password protectors. The list a name sits
 * in decides whether its value is stored as plain text or passed through one of the two
 * protectors. GetXmlElement writes each listed property as a child element with one value
 * attribute. ParceXmlElement walks those children, unprotects values where needed and converts the
 * text to the property's type, and Clone gives a copy with its own name lists.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Class for serch and parce properties in xml
    /// </summary>
    public abstract class BaseDeviceControllerType
    {
        /// <summary>
        /// Generic logger.
        /// </summary>
        private static readonly ILogger<BaseDeviceControllerType> logger = Logger.Create<BaseDeviceControllerType>();

        /// <summary>
        /// XML-value name
        /// </summary>
        private const string VALUE = "value";

        /// <summary>
        /// containing the names of the properties which should be saved of a xml element
        /// </summary>
        protected List<string> savePropertiesNames;

        /// <summary>
        /// containing the names of the properties which should be saved with string protector in a xml element
        /// </summary>
        protected List<string> savePropertiesNamesWithStringProtector;

        /// <summary>
        /// containing the names of the properties which should be saved with password protector in a xml element
        /// </summary>
        protected List<string> savePropertiesNamesWithPasswordProtector;

        /// <summary>
        /// string protector
        /// </summary>
        private IStringProtector _stringProtector;

        /// <summary>
        /// password protector
        /// </summary>
        private IPasswordProtector _passwordProtector;

        /// <summary>
        /// Default constructor
        /// </summary>
        public BaseDeviceControllerType()
        {
            // The lists must exist before Init runs below, because Init implementations add names
            // to them.
            savePropertiesNames = new List<string>();
            savePropertiesNamesWithStringProtector = new List<string>();
            savePropertiesNamesWithPasswordProtector = new List<string>();

            // Protectors are fetched once per instance; Clone copies these references, so a clone
            // uses the same protector objects.
            _stringProtector = ProtectionService.Instance.StringProtector;
            _passwordProtector = ProtectionService.Instance.PasswordProtector;

            // Init is dispatched to the derived class from the base constructor, so it runs before
            // the body of any derived constructor and cannot rely on values set there.
            Init();
        }

        /// <summary>
        /// Method initiates savePropertiesNames
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// Generic for all successors
        /// Write properties to a XML element
        /// </summary>
        /// <param name="childXmlElement">XML element</param>
        /// <returns>XML element</returns>
        public virtual XmlElement GetXmlElement(XmlElement childXmlElement)
        {
            if (childXmlElement == null)
            {
                return null;
            }

            // Plain properties are written first, then string-protected ones, then
            // password-protected ones, so output order follows list order within each group.
            foreach (string propName in savePropertiesNames)
            {
                // GetProperty with no binding flags finds only public properties; a name with no
                // such property is logged and skipped instead of failing the whole write.
                PropertyInfo propertyInfo = GetType().GetTypeInfo().GetProperty(propName);
                if (propertyInfo == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property '{0}'", propName);
                    continue;
                }

                object tmp = propertyInfo.GetValue(this, null);
                // A null value produces no element, so on parsing that property keeps whatever
                // value it already had.
                if (tmp == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name '{0}'", propName);
                    continue;
                }

                // Values are written with ToString, e.g. a bool? holding true becomes
                // value="True", which bool.Parse and bool.TryParse read back.
                AddElement(propName, tmp.ToString(), childXmlElement);
            }

            foreach (string propName in savePropertiesNamesWithStringProtector)
            {
                PropertyInfo propertyInfo = GetType().GetTypeInfo().GetProperty(propName);
                if (propertyInfo == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property '{0}'", propName);
                    continue;
                }

                object tmp = propertyInfo.GetValue(this, null);
                if (tmp == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name '{0}'", propName);
                    continue;
                }
                
                // If protecting throws, the element is left out entirely rather than written
                // unprotected.
                try
                {
                    tmp = _stringProtector.Protect(tmp.ToString());
                }
                catch (Exception ex)
                {
                    logger.LogError("GetXmlElement(): Exeption caught:", ex);
                    continue;
                }
                AddElement(propName, tmp.ToString(), childXmlElement);
            }

            foreach (string propName in savePropertiesNamesWithPasswordProtector)
            {
                PropertyInfo propertyInfo = GetType().GetTypeInfo().GetProperty(propName);
                if (propertyInfo == null)
                {
                    logger.LogError("GetXmlElement(): Cant find property {0}", propName);
                    continue;
                }

                object tmp = propertyInfo.GetValue(this, null);
                if (tmp == null)
                {
                    logger.LogError("GetXmlElement(): Value == null. Property name {0}", propName);
                    continue;
                }

                try
                {
                    // Same as the string-protector loop but with the password protector; a failure
                    // again omits the element.
                    tmp = _passwordProtector.Protect(tmp.ToString());
                }
                catch (Exception ex)
                {
                    logger.LogError("GetXmlElement(): Exeption caught:", ex);
                    continue;
                }
                AddElement(propName, tmp.ToString(), childXmlElement);
            }
            
            return childXmlElement;
        }

        /// <summary>
        /// Method returns the home menu item with the given name, COPY if none matches
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private HomeMenuMainFunctionalityAreaItemType getHomeMenuItem(string str)
        {
            // Matches by exact, case-sensitive enum name; any text that names no member falls back
            // to COPY.
            foreach (HomeMenuMainFunctionalityAreaItemType tmpType in Enum.GetValues(typeof(HomeMenuMainFunctionalityAreaItemType)))
            {
                if (tmpType.ToString().Equals(str))
                {                   
                    return tmpType;
                }
            }
            return HomeMenuMainFunctionalityAreaItemType.COPY;
        }

        /// <summary>
        /// Generic for all successors.
        /// Write XML element with properties to the type
        /// </summary>
        /// <param name="xmlElement">XML element</param>
        public virtual void ParceXmlElement(XmlElement xmlElement)
        {
            if (xmlElement == null)
            {
                return;
            }

            foreach (XmlElement child in xmlElement.ChildNodes)
            {
                // Children whose names appear in none of the three lists are skipped, so extra
                // elements in the XML are ignored.
                if (savePropertiesNames.Contains(child.Name) == false &&
                    savePropertiesNamesWithStringProtector.Contains(child.Name) == false &&
                    savePropertiesNamesWithPasswordProtector.Contains(child.Name) == false)
                {
                    continue;
                }

                // A listed name with no public property is skipped without logging, unlike in
                // GetXmlElement.
                PropertyInfo propertyInfo = GetType().GetTypeInfo().GetProperty(child.Name);

                if (propertyInfo == null)
                {
                    continue;
                }

                object value;

                // The string-protector list is checked before the password list, so a name in both
                // is unprotected with the string protector.
                if (savePropertiesNamesWithStringProtector.Contains(child.Name) == true)
                {
                    try
                    {
                        // Attributes[0] is read whatever its name; AddElement writes only the
                        // value attribute, so for XML produced here it is that one.
                        value = _stringProtector.Unprotect(child.Attributes[0].Value);
                    }
                    catch (ProtectionException)
                    {
                        // When unprotecting throws ProtectionException and the attribute has a
                        // value, the property is set to an empty string; otherwise this child is
                        // skipped.
                        if (child.Attributes[0].Value != null)
                        {
                            value = "";
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    if (savePropertiesNamesWithPasswordProtector.Contains(child.Name) == true)
                    {
                        try
                        {
                            value = _passwordProtector.Unprotect(child.Attributes[0].Value);
                        }
                        catch (ProtectionException)
                        {
                            if (child.Attributes[0].Value != null)
                            {
                                value = "";
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        value = child.Attributes[0].Value;
                    }
                }

                try
                {
                    // The property type picks the conversion; any parse or SetValue exception is
                    // logged below and leaves only this property unchanged while the loop goes on.
                    if (propertyInfo.PropertyType == typeof(bool))
                    {
                        // bool.Parse accepts only "True" or "False" in any case; e.g. "yes"
                        // throws.
                        propertyInfo.SetValue(this, bool.Parse((string)value), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(bool?))
                    {
                        // For bool? unparsable text sets null instead of failing, e.g. "" gives
                        // null.
                        propertyInfo.SetValue(this, bool.TryParse((string)value, out bool tmp) ? (bool?)tmp : null, null);
                    }
                    else if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
                    {
                        // int? also goes through int.Parse, so empty or non-numeric text throws
                        // and keeps the old value rather than setting null.
                        propertyInfo.SetValue(this, int.Parse((string)value), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(uint) || propertyInfo.PropertyType == typeof(uint?))
                    {
                        propertyInfo.SetValue(this, uint.Parse((string)value), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(HomeMenuMainFunctionalityAreaItemType))
                    {
                        // Enum values go through getHomeMenuItem, so unknown names become COPY
                        // instead of throwing.
                        propertyInfo.SetValue(this, getHomeMenuItem(value.ToString()), null);
                    }
                    else
                    {
                        // Any other type receives the text as a string; a non-string property
                        // makes SetValue throw, which is caught below.
                        propertyInfo.SetValue(this, (string)value, null);
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError("ParceXmlElement(): Cast value fail. Exception caught:", ex);
                }
            }
        }

        /// <summary>
        /// Method adds a tag with the value
        /// </summary>
        /// <param name="name">tag name</param>
        /// <param name="value">value</param>
        /// <param name="child">parent tag</param>
        protected void AddElement(string name, string value, XmlElement child)
        {
            // Nodes are created by the parent's OwnerDocument so they can be appended to it; the
            // result is <name value="..."/> as the last child of the given element.
            XmlElement childElement = child.OwnerDocument.CreateElement(name);
            XmlAttribute childAttribute = child.OwnerDocument.CreateAttribute(VALUE);
            childAttribute.Value = value;
            childElement.Attributes.Append(childAttribute);
            child.AppendChild(childElement);
        }

        /// <summary>
        /// Name of the property the expression reads, e.g. NameOf(() => this.Cassette) gives "Cassette"
        /// </summary>
        protected static string NameOf<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            // The lambda body must be a member access; any other expression makes this cast throw
            // InvalidCastException.
            return ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field shallowly, so reference-type fields of derived
            // classes stay shared unless an override copies them.
            BaseDeviceControllerType baseDeviceControllerType = (BaseDeviceControllerType)this.MemberwiseClone();

            // The name lists are replaced with copies so that adding a name on the clone does not
            // change the original's lists.
            baseDeviceControllerType.savePropertiesNames = new List<string>(savePropertiesNames);
            baseDeviceControllerType.savePropertiesNamesWithStringProtector = new List<string>(savePropertiesNamesWithStringProtector);
            baseDeviceControllerType.savePropertiesNamesWithPasswordProtector = new List<string>(savePropertiesNamesWithPasswordProtector);

            return baseDeviceControllerType;
        }
    }
}
