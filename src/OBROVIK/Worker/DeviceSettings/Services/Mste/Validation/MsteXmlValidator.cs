/*
 * Picks the settings category of an XDocument from its root element's local name alone, without
 * checking the namespace or the content. A null document throws ArgumentNullException, and a
 * missing or unknown root throws MsteBadRequest.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Exceptions;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste.Validation
{
    public class MsteXmlValidator : IMsteXmlValidator
    {
        public DeviceSettingsUICategory Validate(XDocument file)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            var rootTagName = file.Root?.Name;

            var category = rootTagName != null ? GetCategory(rootTagName.LocalName) : null;

            if (category == null)
                throw new MsteBadRequest(string.Format("Invalid xml root tag: {0}", rootTagName));

            return category.Value;
        }

        private static XmlSchema GetResourceXmlSchemaSet(string resourceName)
        {
            return null;
        }

        /// <summary>
        /// Only these three exact, case-sensitive names are accepted. Any other name returns null,
        /// which Validate turns into MsteBadRequest showing the root's full name, or an empty name
        /// when there is no root.
        /// </summary>
        private static DeviceSettingsUICategory? GetCategory(string xmlRootTagName)
        {
            switch (xmlRootTagName)
            {
                case "DeviceDefaultSettings_v5_2":
                    return DeviceSettingsUICategory.Defaults;
                case "DeviceNetworkSettings_v5_2":
                    return DeviceSettingsUICategory.Network;
                case "DeviceSystemSettings_v5_2":
                    return DeviceSettingsUICategory.System;
                default:
                    return null;
            }
        }
    }
}
