/*
 * Declares how authentication settings are handled: get the security model, reinitialize, read the
 * current SecurityValue and write a new one.
 */
using OBROVIK.AccessDevice.NetworkGroupsController.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Abstract
{
    public interface IAuthenticationSettingsController
    {
        OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling.SecurityModel GetModel();

        void Reinitialize();

        OBROVIK.AccessDevice.NetworkGroupsController.Models.SecurityValue GetSettingsValue();

        /// <summary>
        /// A write returns a list of set results, typed by SecurityValueSettings and
        /// DeviceSettingSetStatus, rather than a single flag.
        /// </summary>
        List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue securitySettings);
    }
}
