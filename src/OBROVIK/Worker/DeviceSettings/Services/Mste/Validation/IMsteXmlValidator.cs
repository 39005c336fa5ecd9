/*
 * Checks a parsed Mste XML document and returns a DeviceSettingsUICategory for it.
 */
using System.Xml.Linq;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste.Validation
{
    public interface IMsteXmlValidator
    {
        DeviceSettingsUICategory Validate(XDocument file);
    }
}
