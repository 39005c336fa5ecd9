/*
 * Checks a home menu item list against what the device supports. IsValid keeps only registered
 * items and rejects fax-type items when the device reports no fax firmware version. It rejects a
 * JOB_BOX item unless the device has an HDD or SSD, RAM disk mode or an SD card. It then compares
 * the items against the device's own list, read through SoapController property 30300. An
 * exception is logged and gives false, and if that property read yields no RequestResult the
 * result also stays false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.SoapDeviceController;
using OBROVIK.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using Log = OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class HomeMenuMainFunctionalityItemTypeValidator : SupportedParametersBaseValidator
    {
        private static readonly ILogger logger = Log.Logger.Create<HomeMenuMainFunctionalityItemTypeValidator>();

        /// <summary>
        /// Items of these types are matched by Name against the device list. Items of every other
        /// type are matched with List.Contains, which uses the item type's own equality.
        /// </summary>
        private static bool IsItemToValidate(HomeMenuMainFunctionalityAreaItem item)
        {
            return item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM ||
                   item.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD ||
                   item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION;
        }

        private static bool IsFaxDependentItem(HomeMenuMainFunctionalityAreaItem item)
        {
            return item.Type == HomeMenuMainFunctionalityAreaItemType.FAX ||
                   item.Type == HomeMenuMainFunctionalityAreaItemType.FAX_BOX ||
                   item.Type == HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX;
        }

        /// <summary>
        /// Returns false if either list is null, before any comparison.
        /// </summary>
        private bool IsValidPrograms(IEnumerable<HomeMenuMainFunctionalityAreaItem> userFunctionButtons,
            List<HomeMenuMainFunctionalityAreaItem> deviceFunctionButtons)
        {
            if ((userFunctionButtons == null) || (deviceFunctionButtons == null))
            {
                return false;
            }

            // Each PROGRAM, WIZARD or APPLICATION item needs a device entry with the same Name
            // under ordinal comparison. Every missing name is collected into one error log entry
            // before returning false.
            List<HomeMenuMainFunctionalityAreaItem> notRegisteredPrograms = userFunctionButtons.Where(IsItemToValidate).ToList();
            if (notRegisteredPrograms.Any())
            {
                bool isItemFound = false;
                StringBuilder missedItemsMessage = new StringBuilder();
                missedItemsMessage.Append("HomeMenuMainFunctionalityItemTypeValidator.IsValidPrograms(): Following functional names have not been found on the target device: ");
                foreach (var program in notRegisteredPrograms)
                {
                    if (deviceFunctionButtons.Find(x => string.CompareOrdinal(x.Name, program.Name) == 0) == null)
                    {
                        missedItemsMessage.AppendFormat("[{0}]{1}", program.Name, "; ");
                        isItemFound = true;
                    }
                }

                if (isItemFound)
                {
                    // Removes the trailing separator, so "...device: [A]; [B]; " becomes
                    // "...device: [A]; [B]".
                    if (missedItemsMessage.Length > "; ".Length)
                    {
                        missedItemsMessage.Remove(missedItemsMessage.Length - "; ".Length, "; ".Length);
                    }
                    logger.LogError(missedItemsMessage.ToString());
                    return false;
                }
            }
            
            // Items of any other type must appear in the device list. Each one that is missing is
            // logged on its own line.
            var invalidItems = userFunctionButtons.Where(o => !IsItemToValidate(o)).Where(e => !deviceFunctionButtons.Contains(e));
            if (invalidItems != null && invalidItems.Any())
            {
                foreach (HomeMenuMainFunctionalityAreaItem item in invalidItems)
                {
                    logger.LogError("IsValidPrograms(): Invalid Item Found: " + item);
                }

                return false;
            }

            return true;
        }

        private bool IsValidFaxDependentSettings(List<HomeMenuMainFunctionalityAreaItem> items)
        {
            var isValid = true;

            var fwVersion = DevicePropertyGetter.GetFaxSystemFirmwareVersion();
            // An empty or null fax firmware version means there is no fax option. When a version
            // is present, every item passes this check.
            if (string.IsNullOrEmpty(fwVersion))  // no FAX Option
            {
                var invalidItems = items.FindAll(IsFaxDependentItem);
                if (invalidItems.Count > 0)
                {
                    var errMessage = new StringBuilder(" Incorrect values dependent on FAX option have been found. Following items are not allowed: ");
                    foreach (var item in invalidItems)
                    {
                        errMessage.AppendFormat("[{0}]{1}", item, " ,");
                    }
                    if (errMessage.Length > " ,".Length)
                    {
                        errMessage.Remove(errMessage.Length - " ,".Length, " ,".Length);
                    }

                    isValid = false;

                }
            }

            return isValid;
        }
      
        /// <summary>
        /// Any one of the three storage sources is enough. The non-short-circuit | means all three
        /// device queries always run.
        /// </summary>
        private bool IsJobBoxValid()
        {
            bool isJobBoxSupported = DevicePropertyGetter.HasHddOrSsd();
            bool isRamDiskOn = DevicePropertyGetter.GetRamDiskMode();
            var sdCardCapacity = DevicePropertyGetter.GetSdCardCapacity();
            bool isSdCardInstalled = sdCardCapacity > 0;

            return isJobBoxSupported | isRamDiskOn | isSdCardInstalled;
        }

        /// <summary>
        /// A value that is not an IList gives an empty item list. That list passes every check, so
        /// the result then depends only on the device property read succeeding.
        /// </summary>
        public override bool IsValid(object value)
        {
            bool isValid = false;
            try
            {
                var userImputProgramsList = new List<HomeMenuMainFunctionalityAreaItem>();
                var valueCollection = value as IList;
                if (valueCollection != null)
                {
                    // Unregistered items are dropped before any check. Cast throws if an element
                    // is not a HomeMenuMainFunctionalityAreaItem, and the catch then returns
                    // false.
                    userImputProgramsList.AddRange(valueCollection.Cast<HomeMenuMainFunctionalityAreaItem>().Where(x => x.Registered));
                }

                if (!IsValidFaxDependentSettings(userImputProgramsList))
                {
                    return false;
                }

                if (userImputProgramsList.Exists(x => x.Type == HomeMenuMainFunctionalityAreaItemType.JOB_BOX) && !IsJobBoxValid())
                {
                    return false;
                }

                var funcButtonsProp = SoapController.GetProperty(30300) as RequestResult;
                if (funcButtonsProp != null)
                {
                    // The direct cast throws if the property holds another type, and the catch
                    // turns that into false.
                    var functionButtons = (FunctionalityItemCollection)funcButtonsProp.getValue();
                    var deviceProgramList = functionButtons.ToList();
                    isValid = IsValidPrograms(userImputProgramsList, deviceProgramList);
                }
            }
            catch (System.Exception e)
            {
                logger.LogError("IsValid(): Exception caught:", e);
                isValid = false;
            }

            return isValid;
        }
    }
}
