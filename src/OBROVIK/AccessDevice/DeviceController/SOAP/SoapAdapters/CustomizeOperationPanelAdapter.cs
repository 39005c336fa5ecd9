/*
 * Reads and writes the device's home-menu layout over SOAP by converting between device entries
 * and the UI's functionality items. Reading merges the registered buttons with the capability
 * list, then fills in display names from the program, workflow and application records. Writing
 * turns the request's items back into device entries and maps the device's result code to this
 * service's result type. In multiset mode, unregistered items are dropped first and the remaining
 * identifiers are matched by name. All three wrappers share one user token and URL, which are
 * pushed to them each time UserToken is assigned.
 */
using Hierarchy = OBROVIK.AccessDevice.DeviceController.Convertors.HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR;
using AuthenticationAuthorization = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using OBROVIK.AccessDevice.DeviceController.Convertors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using OBROVIK.AccessDevice.DeviceController.SoapServices.SoapWrappers;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
    /// <summary>
    /// Provides functionality to customize operation panel.
    /// </summary>
    public sealed class CustomizeOperationPanelAdapter : SoapClientService, IMultisetAdjustable
    {
        private static readonly ILogger<CustomizeOperationPanelAdapter> logger = Logger.Create<CustomizeOperationPanelAdapter>();

        /// <summary>
        /// Gives access to the panel home-menu entries, their capabilities and the program records;
        /// the read and write paths both depend on it.
        /// </summary>
        private readonly PanelProgramSoapWrapper _panelProgramSoapWrapper;
        private readonly HyPasApplicationSoapWrapper _hyPasApplicationSoapWrapper;
        private readonly WorkflowEntrySoapWrapper _workflowSoapWrapper;

        /// <summary>
        /// Backing field for UserToken; the setter pushes each new value to all three wrappers.
        /// </summary>
        private AuthenticationAuthorization.USERTOKEN_ENTRY _userToken;
        /// <summary>
        /// Sets or gets user tokens.
        /// </summary>
        public AuthenticationAuthorization.USERTOKEN_ENTRY UserToken
        {
            get { return _userToken; }
            // Assigning a token also re-sends the current Url to every wrapper, so set Url before
            // the token if both change.
            set { _userToken = value; UserTokenChanged(value); }
        }

        /// <inheritdoc />
        public bool IsMultiset { get; set; }

        /// <summary>
        /// Does the name-based identifier matching used only in the multiset write path.
        /// </summary>
        private readonly FunctionItemEvaluatorStrategy _functionItemEvaluatorStrategy = new FunctionItemEvaluatorStrategy();

        #region Lifetime
        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomizeOperationPanelAdapter()
            : base("http://127.0.0.1:9090/ws/km-wsdl/setting/panel_setting")
        {
            // The token field has not been assigned yet, so the wrappers get a real token only
            // through the UserToken setter.
            _panelProgramSoapWrapper = new PanelProgramSoapWrapper(UserToken, Url, Timeout);
            _hyPasApplicationSoapWrapper = new HyPasApplicationSoapWrapper(UserToken, Url, Timeout);
            _workflowSoapWrapper = new WorkflowEntrySoapWrapper(UserToken, Url, Timeout);
        }

        /// <summary>
        /// Keeps the three wrappers in step: each gets the same token and this adapter's Url.
        /// </summary>
        private void UserTokenChanged(AuthenticationAuthorization.USERTOKEN_ENTRY token)
        {
            _panelProgramSoapWrapper.UserToken = token;
            _panelProgramSoapWrapper.Url = Url;

            _hyPasApplicationSoapWrapper.UserToken = token;
            _hyPasApplicationSoapWrapper.Url = Url;

            _workflowSoapWrapper.UserToken = token;
            _workflowSoapWrapper.Url = Url;
        }
        #endregion

        #region Home Menu Items
        /// <summary>
        /// Builds the full button list for a read and, as a side effect, copies the background
        /// image and utility area into the response.
        /// </summary>
        private FunctionalityItemCollection GetRegisteredItemsInPanelHomeMenu(get_customize_operation_panel_settingsResponse response)
        {
            // Stays null only if an exception escapes, and that exception is rethrown, so a normal
            // return always yields a collection.
            FunctionalityItemCollection resultFunctionButtons = null;

            try
            {
                // Obtain registered items
                var functionButtonsFromDevice = new FunctionalityItemCollection();

                // Obtain registered menu items.
                ObtainRegisteredMenuItems(functionButtonsFromDevice, response);

                // Obtain capabilties of menu items.
                ObtainMenuItemCapabilities(functionButtonsFromDevice);

                // Request program names from device.
                FillProgramNameById(functionButtonsFromDevice);
                // Runs after FillProgramNameById, so a PROGRAM button whose Id also matches a
                // workflow ends up with the workflow name.
                FillWorkflowNameById(functionButtonsFromDevice);
                FillApplicationNameById(functionButtonsFromDevice);

                resultFunctionButtons = functionButtonsFromDevice;
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown with its original stack, so callers still see
                // the failure.
                logger.LogError("CustomizeOperationPanelAdapter.GetRegisteredItemsInPanelHomeMenu(): Exception caught:", ex);
                throw;
            }

            return resultFunctionButtons;
        }

        /// <summary>
        /// Adds every registered button from the device and sets TotalCount. For example, 3
        /// optional or APPLICATION buttons give 40 + 3 = 43.
        /// </summary>
        private void ObtainRegisteredMenuItems(FunctionalityItemCollection functionButtons, get_customize_operation_panel_settingsResponse response)
        {
            var panelHomeMenuItemEntry = _panelProgramSoapWrapper.GetPanelHomeMenuItem();

            // If either the entry or its main area is null, no buttons are added and TotalCount
            // keeps its earlier value.
            if ((panelHomeMenuItemEntry != null) && (panelHomeMenuItemEntry.main_functionality_area != null))
            {
                var optionalFunctionsCount = 0;

                // Keep default functions count.
                functionButtons.TotalCount = 40;

                // Convert from native ( SOAP ) to DeviceController to represent ( UI ).
                foreach (HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY soapFunctionButton in panelHomeMenuItemEntry.main_functionality_area)
                {
                    // The converter result is cast with 'as', so an entry that does not convert to
                    // this item type becomes null and is skipped.
                    var functionButton = Hierarchy.GetInstance().Vo2Ui(soapFunctionButton) as HomeMenuMainFunctionalityAreaItem;

                    if (functionButton != null)
                    {
                        // Buttons read from the registered list are both registered and available.
                        functionButton.Registered = true;
                        functionButton.Available = true;
                        functionButtons.Add(functionButton);

                        // Default C-series functions are excluded.
                        if (functionButton.IsOptionalFunctionButton() || (functionButton.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION))
                        {
                            // Keep optional functions count.
                            optionalFunctionsCount++;
                        }
                    }
                }

                // Count also optional functions.
                functionButtons.TotalCount += optionalFunctionsCount;
            }

            // Background and utility-area data are copied whenever the entry exists, even when its
            // main area is null.
            if (panelHomeMenuItemEntry != null)
            {
                response.background_image = panelHomeMenuItemEntry.background_image;
                response.background_imageSpecified = panelHomeMenuItemEntry.background_imageSpecified;
                response.utility_area = panelHomeMenuItemEntry.utility_area;
            }
        }

        /// <summary>
        /// Names PROGRAM buttons from the program record list; the device is not queried when there
        /// are none.
        /// </summary>
        private void FillProgramNameById(IEnumerable<HomeMenuMainFunctionalityAreaItem> functionButtons)
        {
            var programFunctions = functionButtons.Where(x => x.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM).ToArray();
            if (!programFunctions.Any())
            {
                return;
            }
            var programs = _panelProgramSoapWrapper.GetRecordList();
            foreach (var functionButton in programFunctions)
            {
                // Ids are compared as ordinal strings against the program id formatted with the
                // invariant culture, so id 12 matches Id "12" but not " 12". The first matching
                // record is used.
                var program = programs.Find(x => string.CompareOrdinal(x.program_id.ToString(CultureInfo.InvariantCulture), functionButton.Id) == 0);
                if (program != null)
                {
                    functionButton.Name = program.name;
                }
            }
        }

        /// <summary>
        /// Names both WIZARD and PROGRAM buttons from the workflow records, matching the numeric id
        /// the same way as for programs.
        /// </summary>
        private void FillWorkflowNameById(IEnumerable<HomeMenuMainFunctionalityAreaItem> functionButtons)
        {
            var workflowFunctions = functionButtons.Where(x => x.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD || x.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM).ToArray();
            if (!workflowFunctions.Any())
            {
                return;
            }

            var workflows = _workflowSoapWrapper.GetRecordList();
            foreach (var functionButton in workflowFunctions)
            {
                var workflow = workflows.Find(x => string.CompareOrdinal(x.id.ToString(CultureInfo.InvariantCulture), functionButton.Id) == 0);
                if (workflow != null)
                {
                    // Buttons with no matching workflow keep whatever name the earlier steps set.
                    functionButton.Name = workflow.workflow_name;
                }
            }
        }

        /// <summary>
        /// Names APPLICATION buttons from the application records. It matches application_number
        /// directly as a string, with no number formatting.
        /// </summary>
        private void FillApplicationNameById(IEnumerable<HomeMenuMainFunctionalityAreaItem> functionButtons)
        {
            var applicationFunctions = functionButtons.Where(x => x.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION).ToArray();
            if (!applicationFunctions.Any())
            {
                return;
            }

            var records = _hyPasApplicationSoapWrapper.GetRecordList();

            foreach (var functionButton in applicationFunctions)
            {
                var element = records.Find(x => string.CompareOrdinal(x.application_number, functionButton.Id) == 0);
                if (element != null)
                {
                    functionButton.Name = element.application_name;
                }
            }
        }

        /// <summary>
        /// Adds the capability-list buttons that are not already in the collection. It runs after
        /// the registered items are read, so a registered entry takes precedence when Equals
        /// matches.
        /// </summary>
        private void ObtainMenuItemCapabilities(FunctionalityItemCollection functionButtons)
        {
            var panelHomeMenuItemCapabilityEntry = _panelProgramSoapWrapper.GetPanelHomeMenuItemCapability();

            if ((panelHomeMenuItemCapabilityEntry != null) && (panelHomeMenuItemCapabilityEntry.main_functionality_area != null))
            {
                foreach (var soapFunctionButton in panelHomeMenuItemCapabilityEntry.main_functionality_area)
                {
                    // Convert from native ( SOAP ) to DeviceController to represent ( UI ).
                    var functionButton = Hierarchy.GetInstance().Vo2Ui(soapFunctionButton) as HomeMenuMainFunctionalityAreaItem;

                    // Duplicates are found with the item's Equals, so what counts as the same
                    // button depends on that override.
                    if ((functionButton != null) && (functionButtons.Find(item => functionButton.Equals(item)) == null))
                    {
                        // Capability-only buttons are marked available, but Registered is not set
                        // here.
                        functionButton.Available = true;
                        functionButtons.Add(functionButton);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the request into a device home-menu entry, sends it, and translates the
        /// device's result code.
        /// </summary>
        private RESULT_CODE_TYPE SetRegisteredItemsInPanelHomeMenu(set_customize_operation_panel_settingsRequest request)
        {
            FunctionalityItemCollection functionButtons;

            // The area may arrive as an ArrayList, which is wrapped, or as a
            // FunctionalityItemCollection. A null value stays null, and any other type throws on
            // the cast.
            if (request.main_functionality_area is ArrayList)
            {
                functionButtons = new FunctionalityItemCollection((ArrayList)request.main_functionality_area);
            }
            else
            {
                functionButtons = (FunctionalityItemCollection)request.main_functionality_area;
            }

            // Only in multiset mode are unregistered items removed and identifiers recomputed
            // before saving.
            if (IsMultiset && functionButtons != null)
            {
                // Removing the unregistered items first means identifier matching only sees
                // buttons that will be saved.
                functionButtons.RemoveAll(item => !item.Registered);
                EvaluateIdentifiersForProgramsAndWizards(functionButtons);
                EvaluateIdentifiersForApplications(functionButtons);
            }

            // A null button collection gives a null main area, while the image and utility fields
            // are always copied from the request.
            var panelHomeMenuItemEntry = new HOME_MENU_ITEM_INFORMATION_ENTRY
            {
                main_functionality_area = ConvertFunctionalityItemsToSoapEntries(functionButtons),
                background_imageSpecified = request.background_imageSpecified,
                background_image = request.background_image,
                utility_area = request.utility_area
            };
            var result = _panelProgramSoapWrapper.SetPanelHomeMenuItem(panelHomeMenuItemEntry);

            // Codes are mapped by enum member name, so a device code with no same-named
            // RESULT_CODE_TYPE member makes Enum.Parse throw.
            return (RESULT_CODE_TYPE)Enum.Parse(typeof(RESULT_CODE_TYPE), result.ToString());
        }

        /// <summary>
        /// Rewrites the Ids of requested application buttons by matching names against the device's
        /// installed applications.
        /// </summary>
        private void EvaluateIdentifiersForApplications(FunctionalityItemCollection functionalButtons)
        {
            // The device is queried only when the request holds at least one application button.
            var requestApplicationButtons = functionalButtons.Where(FunctionItemEvaluatorStrategy.IsApplication).ToList();
            if (requestApplicationButtons.Any())
            {
                var actualApplicationButtons = _hyPasApplicationSoapWrapper
                    .GetRecordList()
                    .Select(FunctionItemEvaluatorStrategy.Convert)
                    .ToList();
                _functionItemEvaluatorStrategy.EvaluateItemIdByName(requestApplicationButtons, actualApplicationButtons);
            }
        }

        /// <summary>
        /// Does the same for program and wizard buttons, matching them against program and workflow
        /// records combined.
        /// </summary>
        private void EvaluateIdentifiersForProgramsAndWizards(FunctionalityItemCollection functionalButtons)
        {
            var requestProgramOrWizardButtons = functionalButtons.Where(FunctionItemEvaluatorStrategy.IsProgramOrWizard).ToList();
            if (requestProgramOrWizardButtons.Any())
            {
                var actualProgramButtons = _panelProgramSoapWrapper
                    .GetRecordList()
                    .Select(FunctionItemEvaluatorStrategy.Convert);
                var actualWorkflowButtons = _workflowSoapWrapper
                    .GetRecordList()
                    .Select(FunctionItemEvaluatorStrategy.Convert);

                // The program records come first in the combined list, with the workflow records
                // appended after them.
                var actualProgramOrWizardButtons = actualProgramButtons.ToList();
                actualProgramOrWizardButtons.AddRange(actualWorkflowButtons);

                _functionItemEvaluatorStrategy.EvaluateItemIdByName(requestProgramOrWizardButtons, actualProgramOrWizardButtons);
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise it returns an array holding only the registered
        /// items that convert successfully.
        /// </summary>
        private static HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] ConvertFunctionalityItemsToSoapEntries(IEnumerable<HomeMenuMainFunctionalityAreaItem> functionalButtons)
        {
            HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] main_functionality_area = null;

            if (functionalButtons != null)
            {
                var soapFunctionalButtons = new List<HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY>();

                // Convert from DeviceController to native ( SOAP ).
                foreach (HomeMenuMainFunctionalityAreaItem functionButton in functionalButtons)
                {
                    // Unregistered items are dropped here even outside multiset mode, so they are
                    // never sent to the device.
                    if (functionButton.Registered)
                    {
                        var soapFunctionItemEntry = Hierarchy.GetInstance().Ui2Vo(functionButton) as HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY;
                        if (soapFunctionItemEntry != null)
                        {
                            soapFunctionalButtons.Add(soapFunctionItemEntry);
                        }
                    }
                }

                // An input with no registered items gives an empty array, not null.
                main_functionality_area = soapFunctionalButtons.ToArray();
            }

            return main_functionality_area;
        }
        #endregion

        #region Operations
        /// <summary>
        /// Gets the customize operation panel settings.
        /// </summary>
        /// <param name="request">Represents instance of 'getCustomizeOperationPanelSettingsRequest' entity.</param>
        /// <returns>Represents instance of 'getCustomizeOperationPanelSettingsResponse' entity.</returns>
        public get_customize_operation_panel_settingsResponse get_customize_operation_panel_settings(get_customize_operation_panel_settingsRequest request)
        {
            // The response is filled both by the return value and by side effects of the helper,
            // which sets the image and utility fields.
            var response = new get_customize_operation_panel_settingsResponse();
            try
            {
                // SUCCESS is set only after the list is built, since any failure is rethrown
                // before reaching that line.
                response.main_functionality_area = GetRegisteredItemsInPanelHomeMenu(response);
                response.result = RESULT_CODE_TYPE.SUCCESS;
            }
            catch (Exception ex)
            {
                logger.LogError("CustomizeOperationPanelAdapter.customize_operation_panel_settings(): Exception caught: ", ex);
                throw;
            }
            return response;
        }

        /// <summary>
        /// Sets and applies the customize operation panel settings. 
        /// </summary>
        /// <param name="request">Represents instance of 'setCustomizeOperationPanelSettingsRequest' entity.</param>
        /// <returns>Represents instance of 'setCustomizeOperationPanelSettingsResponse' entity.</returns>
        public set_customize_operation_panel_settingsResponse set_customize_operation_panel_settings(set_customize_operation_panel_settingsRequest request)
        {
            // The response carries only the mapped result code, and every exception is logged and
            // rethrown.
            var response = new set_customize_operation_panel_settingsResponse();
            try
            {
                // Any failure while building, sending or mapping the result ends up in the catch
                // below.
                response.result = SetRegisteredItemsInPanelHomeMenu(request);
            }
            catch (Exception ex)
            {
                logger.LogError("CustomizeOperationPanelAdapter.set_customize_operation_panel_settings(): Exception caught: ", ex);
                throw;
            }

            return response;
        }
        #endregion
    }
}
