/*
 * Builds the list of password login types that a given device model offers.
 * GetAvailablePasswordTypes asks GetPasswordParameters for the raw setting names the device
 * reports, then passes them to Convert. Convert maps each name through the static passwordLoginMap
 * and can drop the PIN option. The map is shared by every call and is only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Services.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.NMPManagement.MFP.v2_2.Types.Setup;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Assets
{
    public static class PasswordTypesUtil
    {
        /// <summary>
        /// List of available password login type mapping
        /// </summary>
        private static Dictionary<string, PasswordLoginType> passwordLoginMap = new Dictionary<string, PasswordLoginType>()
        {
            { "Off",Utility.DomainModel.DeviceUsersManagement.Enum.PasswordLoginType.Off},
            { "On",Utility.DomainModel.DeviceUsersManagement.Enum.PasswordLoginType.On},
            { "Use password", Utility.DomainModel.DeviceUsersManagement.Enum.PasswordLoginType.Use_password },
            { "Use PIN", Utility.DomainModel.DeviceUsersManagement.Enum.PasswordLoginType.Use_PIN }
        };

        /// <summary>
        /// Filters password login types
        /// </summary>
        public static IEnumerable<PasswordLoginType> GetAvailablePasswordTypes(string modelName, bool allowPinLogin)
        {
            return Convert(GetPasswordParameters(modelName), allowPinLogin);
        }

        /// <summary>
        /// Convert the device password login type names to login types
        /// </summary>
        private static IEnumerable<PasswordLoginType> Convert(IEnumerable<string> passwordLoginTypes, bool allowPinLogin)
        {
            var converted = new List<PasswordLoginType>();

            foreach (var loginType in passwordLoginTypes)
            {
                // Every name is kept except "Use PIN" when allowPinLogin is false; for example,
                // Off and Use PIN with false give only Off. A name missing from passwordLoginMap
                // makes the indexer throw KeyNotFoundException.
                if (!(loginType.Equals("Use PIN") && !allowPinLogin))
                    converted.Add(passwordLoginMap[loginType]);
            }

            return converted;
        }

        /// <summary>
        /// Builds list of password login types
        /// </summary>
        private static List<string> GetPasswordParameters(string modelName)
        {
            List<string> passwordTypes = new List<string>();

            // The controller is looked up by model name on every call, so each call queries the
            // device again.
            IDeviceController deviceController = (IDeviceController)DeviceController.DeviceController.GetController(modelName);

            RequestResult rslt = (RequestResult)deviceController.GetProperty(SettingItem.UserAuthentication_Password_UsePassword);

            // A null or empty vector returns an empty list, so the caller receives no login types
            // instead of an error.
            if ((rslt.VectorValue != null) && (rslt.VectorValue.Count > 0))
            {
                foreach (string passwordParameter in rslt.VectorValue)
                {
                    // Contains is ordinal and case-sensitive, so any entry with STUB anywhere in
                    // it is left out and never reaches the map lookup.
                    if (!passwordParameter.Contains("STUB"))
                    {
                        passwordTypes.Add(passwordParameter);
                    }
                }
            }

            return passwordTypes;
        }
    }
}
