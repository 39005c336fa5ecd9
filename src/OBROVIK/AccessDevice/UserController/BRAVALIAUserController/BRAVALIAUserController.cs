/*
 * Manages user accounts and simple-login keys on a device over its SOAP user-list and
 * authentication-setting services, converting between the domain UserValue and SimpleLoginValue
 * objects and the device's entry types. The constructor logs in through a login controller, builds
 * the service proxies and probes device properties to trim the language and default-operation
 * lists and set feature flags, then logs out. Each public operation opens its own session with
 * Login and shares the token across both proxies. It works through paged enumerations or batched
 * add, update and delete calls, and calls Logout in a finally block. Helpers such as
 * GetUserListNoResult, GetUserEntry and GetUsersCountNoLogin assume the caller already holds a
 * session. Static two-way dictionaries map enum values to the display strings used by the domain
 * model, and two user-list cache fields carry enumeration results between helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;
using SL_RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.RESULT_CODE_TYPE;
using USER_INFORMATION_ENTRY = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.USER_INFORMATION_ENTRY;
using JOB_AUTHORIZATION_ENTRY = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.JOB_AUTHORIZATION_ENTRY;


namespace OBROVIK.AccessDevice.UserController.BRAVALIAUserController
{
	/// <summary>
	/// Device-specific UserController whose instances are created through GetController, because
	/// the constructor is private; construction itself talks to the device and throws
	/// UserControllerException when the login or the HTTPS check fails.
	/// </summary>
	public class BRAVALIAUserController : UserController
	{
		#region Logger

		/// <summary>
		/// Resolved from the IoC container on the first access of Log, so the container must be
		/// configured before any instance logs; the static constructor below never touches Log.
		/// </summary>
		private static readonly Lazy<ILogger<BRAVALIAUserController>> lazyLogger = IoC.Instance().GetLazy<ILogger<BRAVALIAUserController>>();

		private static ILogger<BRAVALIAUserController> Log => lazyLogger.Value;

		#endregion

		#region Fields
		/// <summary>
		/// The user list service.
		/// </summary>
		private IUserListService _service;
		/// <summary>
		/// The user list cache.
		/// </summary>
		private USER_INFORMATION_ENTRY[] _userListCache;
		/// <summary>
		/// The soap params.
		/// </summary>
		private readonly SoapParams _soapParams;
		/// <summary>
		/// The operation step.
		/// </summary>
		private const int OperationStep = 50;
		/// <summary>
		/// The none.
		/// </summary>
		private const string None = "None";

		/// <summary>
		/// Full result of the last user enumeration, gathered page by page and including
		/// DEFAULT_GROUP entries; GetUserList and GetUserListNoResult reset and refill it, and the
		/// by-id cache lookups search it. Unlike _userListCache, the add, edit and remove methods
		/// never set it to null, so its contents can outlive the call that filled it.
		/// </summary>
		private List<USER_INFORMATION_ENTRY> _userListCache2;

		/// <summary>
		/// Current operation is cancelled?
		/// </summary>
		private bool _cancelCurrentOperationFlag;

		/// <summary>
		/// The service sl.
		/// </summary>
		private IAuthenticationAuthorizationSettingService _serviceSl;

		/// <summary>
		/// The simple login operation step.
		/// </summary>
		private const int SimpleLoginOperationStep = 20;
		/// <summary>
		/// The device controller.
		/// </summary>
		private readonly IDeviceController _deviceController;
		/// <summary>
		/// The login controller.
		/// </summary>
		private ILoginController _loginController;

		/// <summary>
		/// The all languages.
		/// </summary>
		private readonly List<string> _allLanguages;
		/// <summary>
		/// The all operations.
		/// </summary>
		private readonly List<string> _allOperations;
		/// <summary>
		/// The is id card activated.
		/// </summary>
		private readonly bool _isIdCardActivated;
		/// <summary>
		/// The is fax board installed.
		/// </summary>
		private readonly bool _isFaxBoardInstalled;
		/// <summary>
		/// The supporthardd isk_.
		/// </summary>
		private readonly bool _supportHarddisk = true;
		/// <summary>
		/// The is ext address.
		/// </summary>
		private readonly bool isExtAddress;

		#endregion

		#region maps

		/// <summary>
		/// The screen to string.
		/// </summary>
		private static readonly Dictionary<DEFAULT_SCREEN_TYPE, string> ScreenToString = new Dictionary<DEFAULT_SCREEN_TYPE, string>();
		/// <summary>
		/// The string to screen.
		/// </summary>
		private static readonly Dictionary<string, DEFAULT_SCREEN_TYPE> StringToScreen = new Dictionary<string, DEFAULT_SCREEN_TYPE>();

		/// <summary>
		/// The default address book to string.
		/// </summary>
		private static readonly Dictionary<DEFAULT_ADDRESS_BOOK_TYPE, string> DefaultAddressBookToString = new Dictionary<DEFAULT_ADDRESS_BOOK_TYPE, string>();
		/// <summary>
		/// The string to default address book.
		/// </summary>
		private static readonly Dictionary<string, DEFAULT_ADDRESS_BOOK_TYPE> StringToDefaultAddressBook = new Dictionary<string, DEFAULT_ADDRESS_BOOK_TYPE>();

		/// <summary>
		/// The default external address book to string.
		/// </summary>
		private static readonly Dictionary<DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE, string> DefaultExternalAddressBookToString = new Dictionary<DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE, string>();
		/// <summary>
		/// The string to default external address book.
		/// </summary>
		private static readonly Dictionary<string, DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE> StringToDefaultExternalAddressBook = new Dictionary<string, DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE>();

		/// <summary>
		/// The duplex restriction to string.
		/// </summary>
		private static readonly Dictionary<DUPLEX_PERMIT_PROHIBIT_TYPE, string> DuplexRestrictionToString = new Dictionary<DUPLEX_PERMIT_PROHIBIT_TYPE, string>();
		/// <summary>
		/// The string to duplex restriction.
		/// </summary>
		private static readonly Dictionary<string, DUPLEX_PERMIT_PROHIBIT_TYPE> StringToduplexRestriction = new Dictionary<string, DUPLEX_PERMIT_PROHIBIT_TYPE>();

		/// <summary>
		/// The combine restriction to string.
		/// </summary>
		private static readonly Dictionary<COMBINE_PERMIT_PROHIBIT_TYPE, string> CombineRestrictionToString = new Dictionary<COMBINE_PERMIT_PROHIBIT_TYPE, string>();
		/// <summary>
		/// The string to combine restriction.
		/// </summary>
		private static readonly Dictionary<string, COMBINE_PERMIT_PROHIBIT_TYPE> StringTocombineRestriction = new Dictionary<string, COMBINE_PERMIT_PROHIBIT_TYPE>();

		/// <summary>
		/// The eco print restriction to string.
		/// </summary>
		private static readonly Dictionary<ECOPRINT_PERMIT_PROHIBIT_TYPE, string> EcoPrintRestrictionToString = new Dictionary<ECOPRINT_PERMIT_PROHIBIT_TYPE, string>();
		/// <summary>
		/// The string to eco print restriction.
		/// </summary>
		private static readonly Dictionary<string, ECOPRINT_PERMIT_PROHIBIT_TYPE> StringToEcoPrintRestriction = new Dictionary<string, ECOPRINT_PERMIT_PROHIBIT_TYPE>();

		/// <summary>
		/// The send screen to string.
		/// </summary>
		private static readonly Dictionary<SEND_DEFAULT_SCREEN_TYPE, string> SendScreenToString = new Dictionary<SEND_DEFAULT_SCREEN_TYPE, string>();
		/// <summary>
		/// The string to send screen.
		/// </summary>
		private static readonly Dictionary<string, SEND_DEFAULT_SCREEN_TYPE> StringToSendScreen = new Dictionary<string, SEND_DEFAULT_SCREEN_TYPE>();

		/// <summary>
		/// The language to string.
		/// </summary>
		private static readonly Dictionary<DISPLAY_LANGUAGE_TYPE, string> LanguageToString = new Dictionary<DISPLAY_LANGUAGE_TYPE, string>();
		/// <summary>
		/// The string to language.
		/// </summary>
		private static readonly Dictionary<string, DISPLAY_LANGUAGE_TYPE> StringToLanguage = new Dictionary<string, DISPLAY_LANGUAGE_TYPE>();

		/// <summary>
		/// The add to screen string.
		/// </summary>
		/// <param name="screen">
		/// The screen.
		/// </param>
		/// <param name="screenStr">
		/// The screen str.
		/// </param>
		private static void AddToScreenString(DEFAULT_SCREEN_TYPE screen, string screenStr)
		{
			// Both directions are filled together so every pair converts both ways; Dictionary.Add
			// throws on a repeated key, so within one pair each enum value and each display string
			// may be registered only once, and every Add helper below follows the same rule.
			ScreenToString.Add(screen, screenStr);
			StringToScreen.Add(screenStr, screen);
		}

		/// <summary>
		/// The add to defaul address book string.
		/// </summary>
		/// <param name="defaultAddressBook">
		/// The default address book.
		/// </param>
		/// <param name="defaultAddressBookStr">
		/// The default address book str.
		/// </param>
		private static void AddToDefaulAddressBookString(DEFAULT_ADDRESS_BOOK_TYPE defaultAddressBook, string defaultAddressBookStr)
		{
			DefaultAddressBookToString.Add(defaultAddressBook, defaultAddressBookStr);
			StringToDefaultAddressBook.Add(defaultAddressBookStr, defaultAddressBook);
		}

		/// <summary>
		/// The add to defaul external address book string.
		/// </summary>
		/// <param name="defaultExternalAddressBook">
		/// The default external address book.
		/// </param>
		/// <param name="defaultExternalAddressBookStr">
		/// The default external address book str.
		/// </param>
		private static void AddToDefaulExternalAddressBookString(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE defaultExternalAddressBook, string defaultExternalAddressBookStr)
		{
			// Only the four numbered external books are registered here, so a plain 'External
			// address book' string has no key in StringToDefaultExternalAddressBook, and looking
			// it up in UserValueToUserEntry throws KeyNotFoundException.
			DefaultExternalAddressBookToString.Add(defaultExternalAddressBook, defaultExternalAddressBookStr);
			StringToDefaultExternalAddressBook.Add(defaultExternalAddressBookStr, defaultExternalAddressBook);
		}

		/// <summary>
		/// The add to duplex restriction string.
		/// </summary>
		/// <param name="duplexRestriction">
		/// The duplex restriction.
		/// </param>
		/// <param name="duplexRestrictionStr">
		/// The duplex restriction str.
		/// </param>
		private static void AddToDuplexRestrictionString(DUPLEX_PERMIT_PROHIBIT_TYPE duplexRestriction, string duplexRestrictionStr)
		{
			DuplexRestrictionToString.Add(duplexRestriction, duplexRestrictionStr);
			StringToduplexRestriction.Add(duplexRestrictionStr, duplexRestriction);
		}

		/// <summary>
		/// The add to combine restriction string.
		/// </summary>
		/// <param name="combineRestriction">
		/// The combine restriction.
		/// </param>
		/// <param name="combineRestrictionStr">
		/// The combine restriction str.
		/// </param>
		private static void AddToCombineRestrictionString(COMBINE_PERMIT_PROHIBIT_TYPE combineRestriction, string combineRestrictionStr)
		{
			CombineRestrictionToString.Add(combineRestriction, combineRestrictionStr);
			StringTocombineRestriction.Add(combineRestrictionStr, combineRestriction);
		}

		/// <summary>
		/// The add to eco print restriction string.
		/// </summary>
		/// <param name="ecoPrintRestriction">
		/// The eco print restriction.
		/// </param>
		/// <param name="ecoPrintRestrictionStr">
		/// The eco print restriction str.
		/// </param>
		private static void AddToEcoPrintRestrictionString(ECOPRINT_PERMIT_PROHIBIT_TYPE ecoPrintRestriction, string ecoPrintRestrictionStr)
		{
			EcoPrintRestrictionToString.Add(ecoPrintRestriction, ecoPrintRestrictionStr);
			StringToEcoPrintRestriction.Add(ecoPrintRestrictionStr, ecoPrintRestriction);
		}

		/// <summary>
		/// The add to send screen string.
		/// </summary>
		/// <param name="sendScreen">
		/// The send screen.
		/// </param>
		/// <param name="sendScreenStr">
		/// The send screen str.
		/// </param>
		private static void AddToSendScreenString(SEND_DEFAULT_SCREEN_TYPE sendScreen, string sendScreenStr)
		{
			SendScreenToString.Add(sendScreen, sendScreenStr);
			StringToSendScreen.Add(sendScreenStr, sendScreen);
		}

		/// <summary>
		/// The add to language string.
		/// </summary>
		/// <param name="language">
		/// The language.
		/// </param>
		/// <param name="languageStr">
		/// The language str.
		/// </param>
		private static void AddToLanguageString(DISPLAY_LANGUAGE_TYPE language, string languageStr)
		{
			// The string side is the value carried in UserValue.UserLanguage; a display language
			// that the device returns but that is not registered in the static constructor makes
			// the LanguageToString lookup in UserEntryToUserValue throw.
			LanguageToString.Add(language, languageStr);
			StringToLanguage.Add(languageStr, language);
		}

		#endregion

		#region Constructor
		// Static constructor
		static BRAVALIAUserController()
		{
			// Runs once, before the type is first used, so every map is complete before any
			// instance converts a user. These strings are the exact values expected in UserValue
			// fields and in the operation lists; the constructor, for example, removes 'FAX' and
			// 'Job box' from _allOperations by these names.
			AddToScreenString(DEFAULT_SCREEN_TYPE.STATUS, "Status");
			AddToScreenString(DEFAULT_SCREEN_TYPE.COPY, "Copy");
			AddToScreenString(DEFAULT_SCREEN_TYPE.SEND, "Send");
			AddToScreenString(DEFAULT_SCREEN_TYPE.IMAGE_SEND_FILE, "Document box");
			AddToScreenString(DEFAULT_SCREEN_TYPE.AC_PROGRAM, "Program");
			AddToScreenString(DEFAULT_SCREEN_TYPE.COPY_WIDE_AREA, "Accessibility copy");
			AddToScreenString(DEFAULT_SCREEN_TYPE.SEND_WIDE_AREA, "Accessibility send");
			AddToScreenString(DEFAULT_SCREEN_TYPE.APPLICATION_INTEGRATED, "Application");
			AddToScreenString(DEFAULT_SCREEN_TYPE.APPLICATION_INTEGRATED_EXTERNAL, "Application Extend");
			AddToScreenString(DEFAULT_SCREEN_TYPE.INTERNET_BROW, "Internet browser");
			AddToScreenString(DEFAULT_SCREEN_TYPE.FACSIMILE, "FAX");
			AddToScreenString(DEFAULT_SCREEN_TYPE.START_IMAGE_REQUIRED, "Home");
			AddToScreenString(DEFAULT_SCREEN_TYPE.FACSIMILE_WIDE_AREA_UIV3, "Accessibility FAX");
			AddToScreenString(DEFAULT_SCREEN_TYPE.START_IMAGE_REQUIRED_WIDE_AREA, "Home (Accessibility)");
			AddToScreenString(DEFAULT_SCREEN_TYPE.CUSTOM_BOX, "Custom box");
			AddToScreenString(DEFAULT_SCREEN_TYPE.JOB_BOX, "Job box");
			AddToScreenString(DEFAULT_SCREEN_TYPE.FACSIMILE_SEND_FILE, "FAX box");
			AddToScreenString(DEFAULT_SCREEN_TYPE.EXTERNAL_MEMORY, "Removable memory");
			AddToScreenString(DEFAULT_SCREEN_TYPE.PRINT_BOX, "Printing system");
			AddToScreenString(DEFAULT_SCREEN_TYPE.FACSIMILE_INTERVAL_RX, "FAX polling box");
			AddToDefaulAddressBookString(DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK, "Machine address book");
			AddToDefaulAddressBookString(DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL, "External address book");
			AddToDefaulExternalAddressBookString(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL_1, "External address book 1");
			AddToDefaulExternalAddressBookString(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL_2, "External address book 2");
			AddToDefaulExternalAddressBookString(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL_3, "External address book 3");
			AddToDefaulExternalAddressBookString(DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL_4, "External address book 4");
			// 'Off' appears in the duplex, combine and EcoPrint maps; this does not clash because
			// each restriction has its own dictionary pair.
			AddToDuplexRestrictionString(DUPLEX_PERMIT_PROHIBIT_TYPE.NO_LIMITATION, "Off");
			AddToDuplexRestrictionString(DUPLEX_PERMIT_PROHIBIT_TYPE.ONLY_USE_DUPLEX, "Permit 2-sided only");
			AddToCombineRestrictionString(COMBINE_PERMIT_PROHIBIT_TYPE.NO_LIMITATION, "Off");
			AddToCombineRestrictionString(COMBINE_PERMIT_PROHIBIT_TYPE.ONLY_USE_2_IN_1_AND_4_IN_1, "Permit 2 in 1 and 4 in 1 only");
			AddToCombineRestrictionString(COMBINE_PERMIT_PROHIBIT_TYPE.ONLY_USE_4_IN_1, "Permit 4 in 1 only");
			AddToEcoPrintRestrictionString(ECOPRINT_PERMIT_PROHIBIT_TYPE.NO_LIMITATION, "Off");
			AddToEcoPrintRestrictionString(ECOPRINT_PERMIT_PROHIBIT_TYPE.ONLY_USE_ECOPRINT, "Permit EcoPrint only");
			// 'Ext Address Book' has its own SEND_DEFAULT_SCREEN_TYPE here, but when isExtAddress
			// is set UserValueToUserEntry writes it as the plain address-book screen and
			// UserEntryToUserValue rebuilds it from the default address book.
			AddToSendScreenString(SEND_DEFAULT_SCREEN_TYPE.SINGLE_DESTINATION, "Destination");
			AddToSendScreenString(SEND_DEFAULT_SCREEN_TYPE.ADDRESSBOOK, "Address Book");
			AddToSendScreenString(SEND_DEFAULT_SCREEN_TYPE.ADDRESSBOOK_EXTERNAL, "Ext Address Book");
			AddToSendScreenString(SEND_DEFAULT_SCREEN_TYPE.ONE_TOUCH, "One Touch Key");

			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.ENGLISH, "English");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.RUSSIAN, "Russian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.DUTCH, "Dutch");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.FRENCH, "French");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.SPANISH, "Spanish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.HUNGARIAN, "Hungarian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.ITALIAN, "Italian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.DANISH, "Danish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.SWEDISH, "Swedish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.NORWEGIAN, "Norwegian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.GERMAN, "German");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.PORTUGUESE_BRAZIL, "Portuguese(Brazil)");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.JAPANESE, "Japanese");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.ROMANIAN, "Romanian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.THAI, "Thai");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.GREEK, "Greek");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.POLISH, "Polish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.TURKISH, "Turkish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.HINDI, "Hindi");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.PORTUGUESE_PORTUGAL, "Portuguese(Portugal)");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.FINNISH, "Finnish");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.LITHUANIAN, "Lithuanian");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.CZECH, "Czech");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.KOREAN, "Korean");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.SIMPLIFIED_CHINESE, "Simplified Chinese");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.TRADITIONAL_CHINESE, "Traditional Chinese");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.ARABIC, "Arabic");
			AddToLanguageString(DISPLAY_LANGUAGE_TYPE.HEBREW, "Hebrew");
		}

		/// <summary>
		/// Creates a new controller on every call with no caching, so each call logs in to the
		/// device again and probes its properties anew.
		/// </summary>
		internal static BRAVALIAUserController GetController(UserValue adminValue, AdaptorParams adaptorParams,  
			string modelName, bool isSimpleLogin, string deviceId)
		{
			return new BRAVALIAUserController(adminValue, adaptorParams, modelName, isSimpleLogin, deviceId);
		}

		private BRAVALIAUserController(UserValue adminValue, AdaptorParams adaptorParamss, string modelName, 
			bool isSimpleLogin, string deviceId) : base(adminValue, adaptorParamss, modelName, isSimpleLogin, deviceId)
		{
			// The SOAP endpoint and timeout kept here are used later by StartService and
			// GetAccountCodes to retarget and configure each proxy.
			_soapParams = adaptorParams.AdaptorSoapParams;
			_loginController = LoginController.GetLoginController(adaptorParams, modelName, string.Empty);
			_deviceController = OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, adaptorParamss);

			// A Level2 login must succeed before anything else; on failure construction aborts
			// with AuthenticationError and no controller is returned.
			if (!_loginController.Login(LoginController.LoginLevel.Level2, LoginController.LoginLevel.Level2))
			{
				throw new UserControllerException(OperationStatusInfo.AuthenticationError);
			}

			// When the adaptor asks for SSL but the device reports its secure protocol disabled,
			// construction fails with Certificate_FailedToSendDataWithHTTPS before any proxy is
			// built.
			if (adaptorParams.AdaptorSoapParams.IsUseSSL && !_deviceController.IsSecuredProtocolEnabled(null))
			{
				throw new UserControllerException(OperationStatusInfo.Certificate_FailedToSendDataWithHTTPS);
			}

			Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Started");
			// StartService builds the proxies and logs in, which checks the credentials; the
			// Logout right after means no session is held between public calls, each of which
			// calls Login again.
			StartService();
			Logout();

			// Simple-login controllers skip all probing below, so _allLanguages and _allOperations
			// stay null, the ID-card, fax-board and external-address flags stay false, and
			// _supportHarddisk keeps its initial true.
			if (isSimpleLogin)
			{
				return;
			}

			if (userModel.UserLanguage != null)
			{
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Start getting installed languages...");
				_allLanguages = new List<string>();
				// The installed UI languages come from the device when it returns a non-empty
				// vector; otherwise the model's own AllLanguages list is copied unchanged.
				var gettedLanguages = (RequestResult)_deviceController.GetProperty((int)PropertyID.UilanguageVectorValue);
				if (gettedLanguages.VectorValue != null && gettedLanguages.VectorValue.Count > 0)
				{
					foreach (var languages in gettedLanguages.VectorValue)
					{
						_allLanguages.Add((string)languages);
					}
				}
				else
				{
					_allLanguages.AddRange(userModel.AllLanguages);
				}

				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End getting installed languages");

				// The device's current UI language becomes the model's default; on an error result
				// the model keeps whatever default it had.
				var res = (RequestResult)_deviceController.GetProperty((int)PropertyID.Uilanguage);
				if (!res.isError())
				{
					userModel.DefaultUserLanguage = res.StringValue;
				}
			}

			if (userModel.UserDefaultOperation != null)
			{
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Start getting operations...");
				_allOperations = new List<string>();
				// Starts from every operation the model knows and removes what the device lacks,
				// so AllOperations ends as a subset of userModel.AllOperations, possibly plus
				// 'Internet browser'.
				_allOperations.AddRange(userModel.AllOperations);

				var requestRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.FunctionActivationCheck);
				object isIntBrow = requestRes.getValue();
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): isIntBrow-" + isIntBrow);
				// A null value or 'Off' removes the browser, 'On' adds it when absent, and any
				// other value leaves the list as the model defined it.
				if (isIntBrow == null || isIntBrow.ToString().Equals("Off"))
				{
					_allOperations.Remove("Internet browser");
				}

				if (isIntBrow != null && isIntBrow.ToString().Equals("On") && !_allOperations.Contains("Internet browser"))
				{
					_allOperations.Add("Internet browser");
				}

				requestRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.FaxboardModelName);
				// An error or an empty fax board model name removes all four fax-related
				// operations, using the exact strings registered for the fax screens.
				if (requestRes.isError() || String.IsNullOrEmpty(requestRes.StringValue))
				{
					_allOperations.Remove("FAX");
					_allOperations.Remove("Accessibility FAX");
					_allOperations.Remove("FAX box");
					_allOperations.Remove("FAX polling box");
				}

				requestRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.HarddiskActivationCheck);
				object ishardDiskValueAvaliable = requestRes.getValue();
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): ishardDiskValueAvaliable-" + ishardDiskValueAvaliable);

				// Only the literal 'No' counts as no hard disk; it removes 'Custom box' and clears
				// _supportHarddisk, while a null value keeps both.
				if (ishardDiskValueAvaliable != null && ishardDiskValueAvaliable.ToString().Equals("No"))
				{
					_allOperations.Remove("Custom box");
					_supportHarddisk = false;
				}

				object isRamDiskModeValueAvaliable = ((RequestResult)_deviceController.GetProperty((int)PropertyID.RamDiskMode)).getValue();
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): isRamDiskModeValueAvaliable - " + isRamDiskModeValueAvaliable);
				object isSDValueAvaliable = ((RequestResult)_deviceController.GetProperty((int)PropertyID.SdModelName)).getValue();
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): isSDValueAvaliable-" + isSDValueAvaliable);

				try
				{
					// 'Job box' is removed here only when the SD value is -1, the RAM disk mode is
					// the integer 2 or reads 'Off', and the hard disk reported 'No'. Because &&
					// binds tighter than ||, a RAM disk value of 'Off' passes the middle test even
					// when it is not an int.
					if (isSDValueAvaliable != null && isRamDiskModeValueAvaliable != null && (int)isSDValueAvaliable != 0
					    && (int)isSDValueAvaliable == -1)
					{
						if (isRamDiskModeValueAvaliable is int && (int)isRamDiskModeValueAvaliable == 2
						    || isRamDiskModeValueAvaliable.ToString().Equals("Off"))
						{
							if (ishardDiskValueAvaliable != null && ishardDiskValueAvaliable.ToString().Equals("No"))
							{
								_allOperations.Remove("Job box");
							}
						}
					}
				}
				catch (Exception e)
				{
					// A cast failure, such as an SD value that is not a boxed int, ends up here
					// and removes 'Job box' as well.
					Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Exception caught: {0}", e);
					_allOperations.Remove("Job box");
				}

				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End getting operations");
			}

			if (userModel.UserIdCardInformation != null)
			{
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Start checking isIdCardActivated...");
				var reqRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.KeyboardLogin);
				if (!reqRes.isError())
				{
					var keyboardLoginState = reqRes.getValue();
					// The ID card counts as active when keyboard login reads 'Permit' or
					// 'Prohibit'; any other value or an error result leaves _isIdCardActivated
					// false, and UserValueToUserEntry then drops card data.
					if (keyboardLoginState != null && (keyboardLoginState.ToString().Equals("Permit") || keyboardLoginState.ToString().Equals("Prohibit")))
					{
						_isIdCardActivated = true;
					}

					Log.LogInformation("BRAVALIAUserController.BRAVALIAUserController(): keyboardLogin = {0}", keyboardLoginState);
				}

				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End checking isIdCardActivated = {0}", _isIdCardActivated);
			}

			if (userModel.SupportFaxTx)
			{
				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Start checking isFaxBoardInstalled...");
				var reqRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.FaxboardModelName);
				// The fax board counts as installed only when its model name reads back non-empty;
				// UserValueToUserEntry writes the fax send restriction only when this flag is
				// true.
				if (reqRes != null && !reqRes.isError() && !string.IsNullOrEmpty(reqRes.StringValue))
				{
                    _isFaxBoardInstalled = true;
				}

				Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): End checking isFaxBoardInstalled = {0}", _isFaxBoardInstalled);
			}

			if (userModel.UserDefaultAddressBook != null)
			{
				Log.LogDebug("BRAVALIAUserController->BRAVALIAUserController() Start checking isExtAddress...");

				var reqRes = (RequestResult)_deviceController.GetProperty((int)PropertyID.ChangembMethod);
				// isExtAddress is set only when the ChangembMethod vector has exactly four
				// elements; any other count or an error leaves it false. It controls how 'Ext
				// Address Book' is mapped to and from the device's address-book settings.
				if (reqRes != null && !reqRes.isError() && reqRes.VectorValue != null && reqRes.VectorValue.Count == 4)
				{
					isExtAddress = true;
				}

				Log.LogDebug("BRAVALIAUserController->BRAVALIAUserController() End checking isExtAddress = " + isExtAddress);
			}

			Log.LogDebug("BRAVALIAUserController.BRAVALIAUserController(): Finished");
		}

		#endregion

		#region Get data from device
		/// <summary>
		/// The get user list.
		/// </summary>
		/// <exception cref="UserControllerException">
		/// </exception>
		/// <returns>
		/// The <see cref="UserListValue"/>.
		/// </returns>
		public override UserListValue GetUserList()
		{
			Log.LogDebug("BRAVALIAUserController.GetUserList(): Started");
			// A fresh full-list cache is started; every page is appended below, so after success
			// it holds all users the device returned, default group included.
			_userListCache2 = new List<USER_INFORMATION_ENTRY>();
			try
			{
				// Login throws on failure; the catch below rethrows it unchanged when it is a
				// UserControllerException, and Logout still runs in finally.
				Login();

				var userList = new UserListValue();
				Log.LogDebug("BRAVALIAUserController.GetUserList(): Get enumerationRequest");
				// Asks for pages of OperationStep (50) entries; the returned enumeration handle is
				// reused for every page and is destroyed after the last one.
				var enumerationRequest = new create_user_information_enumerationRequest
				{
					number = OperationStep
				};

				var enumerationResponse = _service.create_user_information_enumeration(enumerationRequest);
				if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.GetUserList(): enumerationResponse.result = {0}", enumerationResponse.result);
					throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
				}

				Log.LogDebug("BRAVALIAUserController.GetUserList(): Get getListResponse");
				while (true)
				{
					var getListRequest = new get_user_information_listRequest { enumeration = enumerationResponse.enumeration };
					var getListResponse = _service.get_user_information_list(getListRequest);
					// A locked enumeration is retried at once, with no delay and no retry limit,
					// until the device returns another code.
					if (getListResponse.result == RESULT_CODE_TYPE.ENUMERATION_IS_LOCKED)
					{
						continue;
					}

					// OK means more pages follow and END_OF_LIST marks the last page, which may
					// still carry entries; any other code aborts the listing.
					if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END_OF_LIST)
					{
						Log.LogError("BRAVALIAUserController.GetUserList(): getListResponse.result = {0}", getListResponse.result);
						throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
					}

					// _userListCache ends up holding only the last page, while _userListCache2
					// collects all pages; a null page adds nothing but still ends the loop when
					// its code is END_OF_LIST.
					_userListCache = getListResponse.user_information;
					if (_userListCache != null)
					{
						_userListCache2.AddRange(getListResponse.user_information);
						foreach (var userEntry in getListResponse.user_information)
						{
							var user = UserEntryToUserValue(userEntry);
							// The entry whose login matches the session user is flagged as default
							// admin whatever its device user type.
							if (user.UserLogin.Equals(currentLoginUser.UserLogin))
							{
								user.IsDefaultAdmin = true;
							}

							userList.AddUser(user);
						}
					}

					if (getListResponse.result == RESULT_CODE_TYPE.END_OF_LIST)
					{
						break;
					}
				}

				Log.LogDebug("BRAVALIAUserController.GetUserList(): List was gotten. Try to destroy enumeration");
				// A failure to destroy the enumeration is only logged; the list already read is
				// still returned.
				try
				{
					var destroyRequest = new destroy_user_information_enumerationRequest { enumeration = enumerationResponse.enumeration };
					_service.destroy_user_information_enumeration(destroyRequest);
				}
				catch (Exception e)
				{
					Log.LogError("BRAVALIAUserController.GetUserList(): Exception caught: {0}", e);
				}

				Log.LogDebug("BRAVALIAUserController.GetUserList(): Finished");
				return userList;
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.GetUserList(): Exception caught: {0}", e);
				// Controller exceptions keep their status; anything else, such as a SOAP or
				// network exception, becomes UnexpectedDeviceResponse.
				if (e is UserControllerException)
				{
					throw e;
				}

				throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
			}
			finally
			{
				Logout();
			}
		}
		#endregion

		#region Set data

		/// <summary>
		/// The add users.
		/// </summary>
		/// <param name="users">
		/// The users.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// </exception>
		/// <returns>
		/// The <see cref="List"/>.
		/// </returns>
		public override List<UserOperationResult> AddUsers(UserValue[] users)
		{
			Log.LogDebug("BRAVALIAUserController.AddUsers(): Started");
			var operationResults = new List<UserOperationResult>();
			// The list cache is dropped; only the bulk branch below reloads it, and the per-user
			// branch never reads it.
			_userListCache = null;
			var newUsers = new List<USER_INFORMATION_ENTRY>();
			try
			{
				Login();

				Log.LogDebug("BRAVALIAUserController.AddUsers(): Find users that exist on device");
				int existUsersCount = -1;
				// The bulk check runs when more than 20 users are given or the device holds at
				// most 20: one full enumeration replaces a search per user. For example 30 input
				// users always take this path, while 5 take the search path unless MaxUsers is 20
				// or less.
				if (users.Length > SimpleLoginOperationStep || userModel.MaxUsers <= SimpleLoginOperationStep)
				{
					Log.LogInformation("BRAVALIAUserController.AddUsers(): User count > 20. use GetUserListNoResult");
					GetUserListNoResult();
					// GetUserListNoResult leaves _userListCache without DEFAULT_GROUP entries, so
					// both the existing-user count and the name comparison ignore the default
					// group.
					existUsersCount = _userListCache.Length;
					foreach (var user in users)
					{
						var userExist = false;
						foreach (var item in _userListCache)
						{
							// == on strings is an ordinal, case-sensitive comparison, so logins
							// differing only in case count as different users.
							if (item.login_user_name == user.UserLogin)
							{
								userExist = true;
								UserOperationResult addUserOperationResult = new UserOperationResult(false, OperationStatusInfo.UserAlreadyExists, user.UserLogin);
								operationResults.Add(addUserOperationResult);
								break;
							}
						}

						if (!userExist)
						{
							newUsers.Add(UserValueToUserEntry(user));
						}
					}
				}
				else
				{
					Log.LogInformation("BRAVALIAUserController.AddUsers(): User count <= 20. use search_user_information_by_login_user_name");
					foreach (var user in users)
					{
						try
						{
							// GetUserEntry never returns null; a missing user arrives as a
							// UserOperatorException with CannotFindUser, which the catch below
							// turns into a new-user entry.
							if (GetUserEntry(user.UserLogin) != null)
							{
								var addUserOperationResult = new UserOperationResult(false, OperationStatusInfo.UserAlreadyExists, user.UserLogin);
								operationResults.Add(addUserOperationResult);
							}
							else
							{
								newUsers.Add(UserValueToUserEntry(user));
							}
						}
						catch (UserControllerException e)
						{
							// Any other controller exception, such as a failed session, stops the
							// whole call and is reported by the outer catch as a single result.
							if (e is UserOperatorException && e.Error == OperationStatusInfo.CannotFindUser)
							{
								newUsers.Add(UserValueToUserEntry(user));
							}
							else
							{
								Log.LogError("BRAVALIAUserController.AddUsers(): UserControllerException caught: {0}", e);
								throw e;
							}
						}
					}

					// Counted after the searches; when the count request fails it is -1, and
					// AddUsersToDevice then skips its capacity checks at least until its first
					// batch is sent.
					existUsersCount = GetUsersCountNoLogin();
				}

				// Users already on the device got UserAlreadyExists results above and only the
				// rest reach AddUsersToDevice, whose results are appended after them, so result
				// order does not follow input order.
				List<UserOperationResult> tempOperationResults = AddUsersToDevice(newUsers, existUsersCount);
				operationResults.AddRange(tempOperationResults);
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.AddUsers(): Exception caught: {0}", e);
				UserOperationResult addUserOperationResult = new UserOperationResult(false, OperationStatusInfo.UnexpectedDeviceResponse, string.Empty);
				if (e is UserControllerException)
				{
					// The exception's Message is parsed as an OperationStatusInfo name, so
					// controller exceptions are expected to carry the enum name as their message;
					// the result has an empty login because it stands for the whole call.
					addUserOperationResult.Reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
				}

				operationResults.Add(addUserOperationResult);
			}
			finally
			{
				Logout();
			}

			return operationResults;
		}

		/// <summary>
		/// Clears, on the caller's own objects, any default operation the device does not offer, so
		/// for example 'FAX' on a device without a fax board is dropped instead of written, and the
		/// user keeps its other settings.
		/// </summary>
		private void SetCorrectDefaultOperation(UserValue[] users)
		{
			Log.LogInformation("BRAVALIAUserController.SetCorrectDefaultOperations(): users.count = {0}", users.Length);
			foreach (UserValue user in users)
			{
				if (!ValidateDefaultOperation(user))
				{
					Log.LogInformation("BRAVALIAUserController.SetCorrectDefaultOperations(): {0} user has invalid default operation - {1}",
						user.UserLogin, user.UserDefaultOperation);

					user.UserDefaultOperation = null;
				}
			}
		}

		/// <summary>
		/// Valid when empty, when no AllOperations list was built (simple-login mode or a model
		/// without default operations), or when the device-filtered list contains it.
		/// </summary>
		private bool ValidateDefaultOperation(UserValue user)
		{
			return string.IsNullOrEmpty(user.UserDefaultOperation) ||
					AllOperations == null ||
					AllOperations.Contains(user.UserDefaultOperation);
		}

		/// <summary>
		/// The add or update user.
		/// </summary>
		/// <param name="users">
		/// The users.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// </exception>
		/// <returns>
		/// The <see cref="List"/>.
		/// </returns>
		public override List<UserOperationResult> AddOrUpdateUser(UserValue[] users)
		{
			Log.LogDebug("BRAVALIAUserController.SetUsers(): Started");
			Log.LogInformation("BRAVALIAUserController.SetUsers(): users.count = {0}", users != null ? users.Length : 0);
			var operationResults = new List<UserOperationResult>();
			// This changes the passed UserValue objects themselves, so callers see the cleared
			// default operations after the call.
			SetCorrectDefaultOperation(users);
			_userListCache = null;
			var newUsers = new List<USER_INFORMATION_ENTRY>();
			var editUsers = new List<USER_INFORMATION_ENTRY>();
			try
			{
				Login();

				Log.LogInformation("BRAVALIAUserController.SetUsers(): Find users that exist on device");
				// This first load fills _userListCache for the MaxUsers == 1 branch; the bulk
				// branch reloads it and the search branch does not use it.
				GetUserListNoResult();
				USER_INFORMATION_ENTRY loginUserInformations = null;
				int existUsersCount;
				// With room for one user only the first input is applied, always as administrator,
				// and it takes the id of the device's first non-default-group entry so that entry
				// is overwritten. Every further input is refused with MaxUsersOnDevice, and
				// newUsers stays empty.
				if (userModel.MaxUsers == 1)
				{
					Log.LogInformation("BRAVALIAUserController.SetUsers(): userModel.MaxUsers = 1");
					existUsersCount = _userListCache.Length;

					UserValue user = users[0];
					USER_INFORMATION_ENTRY item = _userListCache[0];
					user.UserAuthority = 1;
					loginUserInformations = UserValueToUserEntry(user);
					loginUserInformations.id = item.id;
					loginUserInformations.idSpecified = true;
					for (int i = 1; i < users.Length; i++)
					{
						Log.LogInformation("BRAVALIAUserController.SetUsers(): user skipped = {0} as max number of users on device (1) is reached",
							users[i].UserLogin);

						UserOperationResult addUserOperationResult = new UserOperationResult(false, OperationStatusInfo.MaxUsersOnDevice, users[i].UserLogin);
						operationResults.Add(addUserOperationResult);
					}
				}
				else if (users.Length > SimpleLoginOperationStep || userModel.MaxUsers <= SimpleLoginOperationStep)
				{
					Log.LogInformation("BRAVALIAUserController.SetUsers(): User count > 20 || userModel.MaxUsers <= 20. use GetUserListNoResult");
					GetUserListNoResult();
					existUsersCount = _userListCache.Length;
					foreach (var user in users)
					{
						bool userExist = false;
						foreach (var item in _userListCache)
						{
							if (item.login_user_name == user.UserLogin)
							{
								userExist = true;
								// The signed-in account is collected apart from the other edits
								// and forced to administrator authority, so the update never
								// lowers the session user's own access level.
								if (user.UserLogin.Equals(currentLoginUser.UserLogin))
								{
									user.UserAuthority = 1;
									loginUserInformations = UserValueToUserEntry(user);
									loginUserInformations.id = item.id;
									loginUserInformations.idSpecified = true;
								}
								else
								{
									var editUser = UserValueToUserEntry(user);
									editUser.id = item.id;
									editUser.idSpecified = true;
									editUsers.Add(editUser);
									break;
								}
							}
						}

						if (!userExist)
						{
							newUsers.Add(UserValueToUserEntry(user));
						}
					}
				}
				else
				{
					Log.LogInformation("BRAVALIAUserController.SetUsers(): User count <= 20. use search_user_information_by_login_user_name");
					// The count is read before the searches; a failed count yields -1 and relaxes
					// the capacity checks in AddUsersToDevice.
					existUsersCount = GetUsersCountNoLogin();
					foreach (var user in users)
					{
						try
						{
							var item = GetUserEntry(user.UserLogin);
							if (item != null)
							{
								if (user.UserLogin.Equals(currentLoginUser.UserLogin))
								{
									user.UserAuthority = 1;
									loginUserInformations = UserValueToUserEntry(user);
									loginUserInformations.id = item.id;
									loginUserInformations.idSpecified = true;
								}
								else
								{
									var editUser = UserValueToUserEntry(user);
									editUser.id = item.id;
									editUser.idSpecified = true;
									editUsers.Add(editUser);
								}
							}
							else
							{
								newUsers.Add(UserValueToUserEntry(user));
							}
						}
						catch (UserControllerException e)
						{
							if (e is UserOperatorException && e.Error == OperationStatusInfo.CannotFindUser)
							{
								newUsers.Add(UserValueToUserEntry(user));
							}
							else
							{
								Log.LogError("BRAVALIAUserController.SetUsers(): Exception caught: {0}", e);
								// Failures other than a missing user are rewrapped as
								// UserOperatorException with the same status, which the outer
								// catch turns into one result.
								throw new UserOperatorException(e.Error);
							}
						}
					}
				}

				// Placing the signed-in user last puts it in the final edit batch, after all new
				// users are added and all other edits are sent.
				if (loginUserInformations != null)
				{
					editUsers.Add(loginUserInformations);
				}

				var newEditUsers = new List<USER_INFORMATION_ENTRY>();
				// New users are added before any edit is sent, so add results come first in
				// operationResults and edit results follow.
				List<UserOperationResult> tempOperationResults = AddUsersToDevice(newUsers, existUsersCount);
				operationResults.AddRange(tempOperationResults);

				// Edit exist users
				Log.LogDebug("BRAVALIAUserController.SetUsers(): Try edit exist users");
				newEditUsers = new List<USER_INFORMATION_ENTRY>();
				// Edits are sent in batches of OperationStep (50), a batch closing at 50 entries
				// or at the last entry. For 120 edits the device gets batches of 50, 50 and 20,
				// and each batch's single outcome is copied to all its members.
				for (int i = 0; i < editUsers.Count; i++)
				{
					newEditUsers.Add(editUsers[i]);
					if (newEditUsers.Count == OperationStep || i == editUsers.Count - 1)
					{
						var tempResult = new UserOperationResult(true, OperationStatusInfo.Success, string.Empty, true);
						var response = _service.update_user_information(newEditUsers.ToArray());
						if (response.result != RESULT_CODE_TYPE.OK)
						{
							Log.LogError("BRAVALIAUserController.SetUsers(): updateRespounse.result = {0}", response.result);
							tempResult.Result = false;
							// ErrorConvertor derives one reason from the whole response, so
							// per-user details of a failed batch are not told apart here.
							tempResult.Reason = ErrorConvertor.GetFaildReason(response);
						}

						foreach (var item in newEditUsers)
						{
							var operationResult = new UserOperationResult(tempResult.Result, tempResult.Reason, item.login_user_name, true);
							operationResults.Add(operationResult);
						}

						newEditUsers = new List<USER_INFORMATION_ENTRY>();
					}
				}

				Log.LogDebug("BRAVALIAUserController.SetUsers(): Finished");
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.SetUsers(): Exception caught: {0}", e);
				var addUserOperationRes = new UserOperationResult(false, OperationStatusInfo.UnexpectedDeviceResponse, string.Empty);
				if (e is UserControllerException)
				{
					// A failure here can follow partial success: results for batches already sent
					// stay in the list, and this extra entry marks where processing stopped.
					addUserOperationRes.Reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
				}

				operationResults.Add(addUserOperationRes);
			}
			finally
			{
				Logout();
			}

			return operationResults;
		}
		#endregion

		#region Remove and edit user
		/// <summary>
		/// The remove user.
		/// </summary>
		/// <param name="login">
		/// The login.
		/// </param>
		/// <returns>
		/// The <see cref="OperationStatusInfo"/>.
		/// </returns>
		public override OperationStatusInfo RemoveUser(string login)
		{
			Log.LogDebug("BRAVALIAUserController.RemoveUser(): Started");
			Log.LogInformation("BRAVALIAUserController.RemoveUser(): UserValue to RemoveUser:", login);
			// The list cache is dropped because the device list is about to change.
			_userListCache = null;
			try
			{
				Login();

				USER_INFORMATION_ENTRY userEntry;
				Log.LogDebug("BRAVALIAUserController.RemoveUser(): Try to get user");
				try
				{
					// GetUserEntry throws CannotFindUser for a missing login, so the inner catch
					// returns that status; the null test after it covers a null result as well.
					userEntry = GetUserEntry(login);
					if (userEntry == null)
					{
						Log.LogError("BRAVALIAUserController.RemoveUser(): userEntry == null");
						return OperationStatusInfo.CannotFindUser;
					}

					// DEVICE_ADMIN accounts are never deleted here, nor is an administrator whose
					// login matches the session user; returning from inside the try still runs
					// Logout in finally.
					if (userEntry.user_type == USER_TYPE.DEVICE_ADMIN)
					{
						return OperationStatusInfo.CannotRemoveDefaultUser;
					}

					if (userEntry.access_level == ACCESS_LEVEL_TYPE.ADMINISTRATOR && userEntry.login_user_name == currentLoginUser.UserLogin)
					{
						return OperationStatusInfo.CannotRemoveCurrentLoginUser;
					}
				}
				catch (Exception e)
				{
					if (e is UserControllerException)
					{
						Log.LogError("BRAVALIAUserController.RemoveUser(): UserControllerException caught: {0}", e);
						return (e as UserControllerException).Error;
					}

					Log.LogError("BRAVALIAUserController.RemoveUser(): Exception caught: {0}", e);
					return OperationStatusInfo.UnexpectedDeviceResponse;
				}

				Log.LogInformation("BRAVALIAUserController.RemoveUser(): User has found. Try to remove user.");
				// Deletion uses the device id found above in a one-element array; any non-OK
				// result becomes UnexpectedDeviceResponse with no further detail.
				var response = _service.delete_user_information(new[] { userEntry.id });
				if (response.result != RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.RemoveUser(): deleteResponse.result = {0}", response.result);
					return OperationStatusInfo.UnexpectedDeviceResponse;
				}

				Log.LogDebug("BRAVALIAUserController.RemoveUser(): Finished");
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.RemoveUser(): Exception caught: {0}", e);
				if (e is UserControllerException)
				{
					return (e as UserControllerException).Error;
				}

				return OperationStatusInfo.UnexpectedDeviceResponse;
			}
			finally
			{
				Logout();
			}

			return OperationStatusInfo.Success;
		}

		/// <summary>
		/// The edit user.
		/// </summary>
		/// <param name="user">
		/// The user.
		/// </param>
		/// <returns>
		/// The <see cref="OperationStatusInfo"/>.
		/// </returns>
		public override OperationStatusInfo EditUser(UserValue user)
		{
			Log.LogDebug("BRAVALIAUserController.EditUser(): Started");
			Log.LogInformation("BRAVALIAUserController.EditUser(): UserValue to edit: {0}", user);
			// The list cache is dropped because the edited entry may change or rename a user.
			_userListCache = null;
			try
			{
				Login();

				Log.LogDebug("BRAVALIAUserController.EditUser(): Try to get user.");
				USER_INFORMATION_ENTRY userEntry;
				try
				{
					userEntry = GetUserEntry(user.UserLogin);
					if (userEntry == null)
					{
						Log.LogError("BRAVALIAUserController.EditUser(): userEntry == null");
						return OperationStatusInfo.CannotFindUser;
					}
				}
				catch (Exception e)
				{
					Log.LogError("BRAVALIAUserController.EditUser(): Exception caught: {0}", e);
					if (e is UserControllerException)
					{
						return (e as UserControllerException).Error;
					}

					return OperationStatusInfo.UnexpectedDeviceResponse;
				}

				Log.LogInformation("BRAVALIAUserController.EditUser(): User has found. Check is new login available.");
				// A rename is allowed only when no user already holds the new login;
				// CannotFindUser from the search is the expected case that means the name is free
				// and falls through.
				if (!string.IsNullOrEmpty(user.UserNewLogin))
				{
					try
					{
						var tempUserEntry = GetUserEntry(user.UserNewLogin);
						if (tempUserEntry != null)
						{
							Log.LogError("BRAVALIAUserController.EditUser(): tempUserEntry != null");
							return OperationStatusInfo.UserAlreadyExists;
						}
					}
					catch (UserControllerException e)
					{
						if (e is UserOperatorException && e.Error == OperationStatusInfo.CannotFindUser)
						{
							Log.LogError("BRAVALIAUserController.EditUser(): UserOperatorException caught: {0}", e);
						}
						else
						{
							Log.LogError("BRAVALIAUserController.EditUser(): Exception caught: {0}", e);
							return e.Error;
						}
					}
				}

				Log.LogDebug("BRAVALIAUserController.EditUser: New login is available. Try to edit user user.");
				// UserValueToUserEntry writes the new login when UserNewLogin is set, while the id
				// comes from the entry found under the old login, so the update renames that user
				// in place.
				var newUserEntry = UserValueToUserEntry(user);
				newUserEntry.id = userEntry.id;
				newUserEntry.idSpecified = true;
				// Without IsChangePassword, UserValueToUserEntry leaves the password unset, so the
				// stored password read from the device is copied into the update.
				if (!user.IsChangePassword)
				{
                    newUserEntry.login_user_password = userEntry.login_user_password;
				}
				var response = _service.update_user_information(new[] { newUserEntry });
				if (response.result != RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.EditUser(): updateRespounse.result = {0}", response.result);
					// FAILED is mapped through the first error entry, a concurrent edit becomes
					// ModifiedByOther, and any other code UnexpectedDeviceResponse.
					switch (response.result)
					{
						case RESULT_CODE_TYPE.FAILED:
							return GetStatusByErrorInformation(response.error_information);

						case RESULT_CODE_TYPE.CANNOT_EDIT_AT_THE_SAME_TIME:
							return OperationStatusInfo.ModifiedByOther;

						default:
							return OperationStatusInfo.UnexpectedDeviceResponse;
					}
				}

				Log.LogDebug("BRAVALIAUserController.EditUser: EditUser finished.");
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.EditUser(): Exception caught: {0}", e);
				if (e is UserControllerException)
				{
					return (e as UserControllerException).Error;
				}

				return OperationStatusInfo.UnexpectedDeviceResponse;
			}
			finally
			{
				Logout();
			}

			return OperationStatusInfo.Success;
		}
		#endregion

		#region Get account codes

		/// <summary>
		/// The get account codes.
		/// </summary>
		/// <exception cref="UserControllerException">
		/// </exception>
		/// <returns>
		/// The <see cref="List"/>.
		/// </returns>
		public override List<AccountValue> GetAccountCodes()
		{
			var result = new List<AccountValue>();
			try
			{
				// A separate account-management proxy is built on each call, retargeted by
				// replacing its default local host prefix with the device URI, and given the same
				// timeout as the other proxies.
				var accountService = new AccountManagementService();
				accountService.Url = accountService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
				accountService.Timeout = _soapParams.SoapTimeout;

				// Login sets the token on _service and the account proxy borrows it, so this copy
				// must follow Login and come before the first account request.
				Login();
				accountService.UserToken = _service.UserToken;
				// number = 0 is sent as the page size; the first page is fetched before the loop
				// so that each pass inspects the page already in hand.
				var enumerationRequest = new create_account_information_enumerationRequest { number = 0 };
				var enumerationResponse = accountService.create_account_information_enumeration(enumerationRequest);

				var getListRequest = new get_account_information_listRequest { enumeration = enumerationResponse.enumeration };
				var getListResponse = accountService.get_account_information_list(getListRequest);
		
				while (true)
				{
					// A locked enumeration is fetched again and re-checked at once, without delay
					// or limit.
					if (getListResponse.result == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.RESULT_CODE_TYPE.ENUMERATION_IS_LOCKED)
					{
						getListResponse = accountService.get_account_information_list(getListRequest);
						continue;
					}

					if (getListResponse.result != OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.RESULT_CODE_TYPE.OK &&
						getListResponse.result != OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.RESULT_CODE_TYPE.END_OF_LIST)
					{
						// Other error codes end the loop keeping the codes read so far, and the
						// destroy call below still runs.
						Log.LogError("BRAVALIAUserController.GetAccountCodesExceprion(): listResponse.result = {0}", getListResponse.result);
						break;
					}

					if (getListResponse.account_information != null)
					{
						foreach (var entry in getListResponse.account_information)
						{
							try
							{
								// Device entries coded 'OTHER' are skipped, because the method
								// appends its own 'Other' entry at the end; an entry that throws,
								// for example with a null group, is skipped silently.
								if (entry.group.code.Equals("OTHER"))
								{
									continue;
								}

								result.Add(new AccountValue(entry.group.code, entry.group.name));
							}
							catch
							{}
						}
					}

					if (getListResponse.result == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.RESULT_CODE_TYPE.END_OF_LIST)
					{
						break;
					}

					getListResponse = accountService.get_account_information_list(getListRequest);
				}

				var destroyRequest = new destroy_account_information_enumerationRequest { enumeration = enumerationResponse.enumeration };
				accountService.destroy_account_information_enumeration(destroyRequest);
			}
			catch (Exception e)
			{
				// Only controller exceptions, such as a failed Login, propagate; every other
				// failure is swallowed and the codes read so far are returned.
				if (e is UserControllerException)
				{
					throw e;
				}
			}
			finally
			{
				Logout();
			}

			// Appended on every normal return, also after a swallowed failure, so each list this
			// method returns ends with 'Other' and is never empty.
			result.Add(new AccountValue("Other", "Other"));

			return result;
		}

		#endregion

		#region Clear users

		/// <summary>
		/// The clear users.
		/// </summary>
		/// <exception cref="UserControllerException">
		/// </exception>
		public override void ClearUsers()
		{
			Log.LogDebug("BRAVALIAUserController.ClearUsers(): Started");
			// Ids are gathered during the enumeration and deleted only after it is destroyed, so
			// no delete request is sent while the enumeration is open.
			var usersIDtoRemove = new List<int>();
			try
			{
				Login();

				Log.LogDebug("BRAVALIAUserController.ClearUsers(): Get enumerationRequest");
				var enumerationRequest = new create_user_information_enumerationRequest { number = OperationStep };
				var enumerationResponse = _service.create_user_information_enumeration(enumerationRequest);
				if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.ClearUsers(): enumerationResponse.result = {0}", enumerationResponse.result);
					throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
				}

				Log.LogDebug("BRAVALIAUserController.ClearUsers(): Get getListResponse");
				while (true)
				{
					var getListRequest = new get_user_information_listRequest { enumeration = enumerationResponse.enumeration };
					var getListResponse = _service.get_user_information_list(getListRequest);
					if (getListResponse.result == RESULT_CODE_TYPE.ENUMERATION_IS_LOCKED)
					{
						continue;
					}

					if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END_OF_LIST)
					{
						Log.LogError("BRAVALIAUserController.ClearUsers(): getListResponse.result = {0}", getListResponse.result);
						throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
					}

					_userListCache = getListResponse.user_information;
					foreach (var userEntry in getListResponse.user_information)
					{
						// The default group, the device admin and the signed-in user are kept and
						// every other entry is deleted. For example a list of admin, default
						// group, session user and two others yields two ids.
						if (userEntry.user_type != USER_TYPE.DEFAULT_GROUP && userEntry.user_type != USER_TYPE.DEVICE_ADMIN
							&& userEntry.login_user_name != currentLoginUser.UserLogin)
						{
							usersIDtoRemove.Add(userEntry.id);
						}
					}

					if (getListResponse.result == RESULT_CODE_TYPE.END_OF_LIST)
					{
						break;
					}
				}

				Log.LogDebug("BRAVALIAUserController.ClearUsers(): List was gotten. try to destroy enumeration");
				try
				{
					var destroyRequest = new destroy_user_information_enumerationRequest { enumeration = enumerationResponse.enumeration };
					_service.destroy_user_information_enumeration(destroyRequest);
				}
				catch (Exception e)
				{
					Log.LogError("BRAVALIAUserController.ClearUsers(): Exception caught: {0}", e);
				}

				Log.LogDebug("BRAVALIAUserController.ClearUsers(): Finished");
			}
			catch (Exception e)
			{
				// On a listing failure the session is closed here, because the finally below
				// belongs to the deletion step, which is not reached.
				Logout();
				Log.LogError("BRAVALIAUserController.ClearUsers(): Exception caught: {0}", e);
				if (e is UserControllerException)
				{
					throw e;
				}

				throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
			}

			try
			{
				// Deletion runs in the session opened for the listing; a failed batch is only
				// logged, so ClearUsers returns normally even when some users remain.
				RemoveUsersByIDs(usersIDtoRemove);
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.ClearUsers(): Exception caught: {0}", e);
			}
			finally
			{
				Logout();
			}
		}

		#endregion

		#region device status

		/// <summary>
		/// The all languages.
		/// </summary>
		public override List<string> AllLanguages
		{
			// Null when constructed in simple-login mode or when the model has no user language;
			// otherwise the device's installed languages or the model's fallback list.
			get { return _allLanguages; }
		}

		/// <summary>
		/// The all operations.
		/// </summary>
		public override List<string> AllOperations
		{
			// Null in simple-login mode or when the model has no default operation; otherwise the
			// model's operations trimmed to what the device reported in the constructor.
			get { return _allOperations; }
		}

		/// <summary>
		/// The is id card activated.
		/// </summary>
		public override bool IsIdCardActivated
		{
			get { return _isIdCardActivated; }
		}

		/// <summary>
		/// The is fax board installed.
		/// </summary>
		public override bool IsFaxBoardInstalled
		{
			get { return _isFaxBoardInstalled; }
		}

		/// <summary>
		/// The support hard disk.
		/// </summary>
		public override bool SupportHardDisk
		{
			// True unless the device reported 'No' for its hard disk in the constructor;
			// simple-login controllers never probe, so they report true.
			get { return _supportHarddisk; }
		}

		#endregion

		#region add,edit,remove,get simple logins

		/// <summary>
		/// The get simple logins count.
		/// </summary>
		/// <returns>
		/// The <see cref="int"/>.
		/// </returns>
		public override int GetSimpleLoginsCount()
		{
			Log.LogDebug("BRAVALIAUserController.GetSimpleLoginsCount(): Started");
			try
			{
				Login();

				var request = new get_simple_login_information_countRequest();
				var response = _serviceSl.get_simple_login_information_count(request);
				Log.LogInformation("BRAVALIAUserController.GetSimpleLoginsCount(): response.result = {0}, response.count = {1}",
					response.result, response.count);

				// -1 signals any failure: a non-OK result, a missing count, or an exception,
				// including the one raised when _serviceSl is null because the model has no
				// simple-login support.
				if (response.result == SL_RESULT_CODE_TYPE.OK && response.countSpecified)
				{
					return response.count;
				}
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.GetSimpleLoginsCount(): Exception caught: {0}", e);
			}
			finally
			{
				Logout();
			}

			return -1;
		}

		/// <summary>
		/// The get simple login list.
		/// </summary>
		/// <param name="callback">
		/// The callback.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// </exception>
		/// <returns>
		/// The <see cref="List"/>.
		/// </returns>
		public override List<SimpleLoginValue> GetSimpleLoginList(UserControllerResultDelegate callback)
		{
			Log.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Started");
			// The flag is reset on entry, so a cancel issued before this call has no effect;
			// CancelCurrentOperation during the call is seen at the checks below.
			_cancelCurrentOperationFlag = false;
			var simpleLogins = new List<SimpleLoginValue>();
			try
			{
				Login();
				if (_cancelCurrentOperationFlag)
				{
					// Returning early inside the try still runs Logout in finally but skips
					// destroying the enumeration.
					return simpleLogins;
				}

				Log.LogInformation("BRAVALIAUserController.GetSimpleLoginList(): Get enumerationRequest");
				// Keys are listed in pages of SimpleLoginOperationStep (20).
				var createEnumerateRequest = new create_simple_login_information_enumerationRequest { number = SimpleLoginOperationStep };
				var enumerationResponse = _serviceSl.create_simple_login_information_enumeration(createEnumerateRequest);

				if (enumerationResponse.result != SL_RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.GetSimpleLoginList(): enumerationResponse.result = {0}", enumerationResponse.result);
					throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
				}

				Log.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Get getListResponse");

				while (true)
				{
					if (_cancelCurrentOperationFlag)
					{
						return simpleLogins;
					}

					var getListRequest = new get_simple_login_information_listRequest { enumeration = enumerationResponse.enumeration };
					var getListResponse = _serviceSl.get_simple_login_information_list(getListRequest);
					// A locked enumeration is retried at once, as for user lists, without delay or
					// limit.
					if (getListResponse.result == SL_RESULT_CODE_TYPE.ENUMERATION_IS_LOCKED)
					{
						continue;
					}

					Log.LogInformation("BRAVALIAUserController.GetSimpleLoginList(): getListResponse.result = {0}", getListResponse.result);
					if (getListResponse.result != SL_RESULT_CODE_TYPE.OK && getListResponse.result != SL_RESULT_CODE_TYPE.END_OF_LIST)
					{
						throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
					}

					// Checked again after each page arrives, so a cancel stops before any key of
					// that page is reported.
					if (_cancelCurrentOperationFlag)
					{
						return simpleLogins;
					}

					if (getListResponse.information != null)
					{
						foreach (var entry in getListResponse.information)
						{
							// Conversion runs for every key first; network keys are complete after
							// it, while local ones are completed just below.
							var slv = ConvertSimpleLoginEntryToValue(entry);
							if (entry.authentication_mode == AUTHENTICATION_MODE_TYPE.LOCAL)
							{
								// Local keys only store a user id, so the login name is resolved
								// from the cached full user list. That list is loaded on first
								// use within the current session.
								var userEntry = GetUserEnrtyByIdFromCache(entry.local_user_setting.id);
								if (userEntry == null)
								{
									// An id with no matching user fails the whole listing, so no
									// key is ever returned without its login name.
									Log.LogError("BRAVALIAUserController.GetSimpleLoginList(): could not find user with id = {0}", entry.local_user_setting.id);
									throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
								}

								if (userEntry.access_level == ACCESS_LEVEL_TYPE.ADMINISTRATOR)
								{
									slv.IsLocalDefaultAdmin = true;
								}

								slv.LoginUserName = userEntry.login_user_name;
							}

							// Each key is reported to the callback as soon as it is converted, one
							// result with Count 1 per key, and the full list is also returned at
							// the end.
							simpleLogins.Add(slv);
							if (callback != null)
							{
								var res = new UserControllerResult();
								res.Result = true;
								res.SimpleLogin = slv;
								res.Count = 1;
								callback.Invoke(this, res);
							}

						}
					}

					if (getListResponse.result == SL_RESULT_CODE_TYPE.END_OF_LIST)
					{
						break;
					}
				}

				Log.LogInformation("BRAVALIAUserController.GetSimpleLoginList(): List was gotten. try to destroy enumeration");
				try
				{
					var destroyRequest = new destroy_simple_login_information_enumerationRequest { enumeration = enumerationResponse.enumeration };
					_serviceSl.destroy_simple_login_information_enumeration(destroyRequest);
				}
				catch (Exception e)
				{
					Log.LogError("BRAVALIAUserController.GetSimpleLoginList(): Exception caught: {0}", e);
				}
				Log.LogDebug("BRAVALIAUserController.GetSimpleLoginList(): Finished");
				return simpleLogins;
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.GetSimpleLoginList(): Exception caught: {0}", e);
				if (e is UserControllerException)
				{
					// throw; keeps the original exception and its stack trace.
					throw;
				}

				throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
			}
			finally
			{
				Logout();
			}
		}

		/// <summary>
		/// The cancel current operation.
		/// </summary>
		public override void CancelCurrentOperation()
		{
			// Only sets the flag; the running loop stops at its next check, and the next operation
			// that starts clears it again.
			_cancelCurrentOperationFlag = true;
		}

		/// <summary>
		/// The clear simple logins.
		/// </summary>
		/// <exception cref="UserControllerException">
		/// </exception>
		public override void ClearSimpleLogins()
		{
			Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Started");
			_cancelCurrentOperationFlag = false;
			try
			{
				Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Getting all available simple logins on the device...");
				// GetSimpleLoginList and RemoveSingleLogins each open and close their own session
				// and each reset the cancel flag on entry, so this check only sees a cancel that
				// arrived while the list was being read.
				var simpleLogins = GetSimpleLoginList(null);
				Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Getting all available simple logins on the device ended");
				if (_cancelCurrentOperationFlag)
				{
					Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Cancelled removing all simple logins from the device");
					return;
				}

				Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Removing all simple logins from the device...");
				// With a null callback, RemoveSingleLogins throws on the first failed batch, and
				// that exception passes through the catch below with its status kept.
				RemoveSingleLogins(simpleLogins.ToArray(), null);
				Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Removing all simple logins from the device ended");
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.ClearSimpleLogins(): Exception caught: {0}", e);
				if (e is UserControllerException)
				{
					throw;
				}

				throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
			}
			Log.LogDebug("BRAVALIAUserController.ClearSimpleLogins(): Finished");
		}

		/// <summary>
		/// The add sigle logins.
		/// </summary>
		/// <param name="simpleLogins">
		/// The simple logins.
		/// </param>
		/// <param name="callback">
		/// The callback.
		/// </param>
		public override void AddSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
		{
			AddEditSimpleLogins(true, simpleLogins, callback);
		}

		/// <summary>
		/// The edit single logins.
		/// </summary>
		/// <param name="simpleLogins">
		/// The simple logins.
		/// </param>
		/// <param name="callback">
		/// The callback.
		/// </param>
		public override void EditSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
		{
			AddEditSimpleLogins(false, simpleLogins, callback);
		}

		/// <summary>
		/// The remove single logins.
		/// </summary>
		/// <param name="simpleLogins">
		/// The simple logins.
		/// </param>
		/// <param name="callback">
		/// The callback.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// Error while removing simple login(s)
		/// </exception>
		public override void RemoveSingleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
		{
			_cancelCurrentOperationFlag = false;
			Log.LogDebug("BRAVALIAUserController.RemoveSingleLogins(): Started");
			List<int> simpleLoginsPack;
			var simpleLoginsIDtoRemove = new List<int>();
			var dictionary = new Dictionary<int, SimpleLoginValue>();
			// Ids are collected before Login; a duplicate Id makes dictionary.Add throw
			// ArgumentException outside the try, so nothing is deleted and no session is opened.
			foreach (var simpleLoginValue in simpleLogins)
			{
				simpleLoginsIDtoRemove.Add(simpleLoginValue.Id);
				dictionary.Add(simpleLoginValue.Id, simpleLoginValue);
			}

			try
			{
				Login();

				while (simpleLoginsIDtoRemove.Count > 0)
				{
					if (_cancelCurrentOperationFlag)
					{
						break;
					}

					int count = SimpleLoginOperationStep;
					if (simpleLoginsIDtoRemove.Count < count)
					{
						count = simpleLoginsIDtoRemove.Count;
					}

					// Batches are taken from the end of the list. For 45 ids the device gets the
					// last 20, then the middle 20, then the first 5.
					simpleLoginsPack = simpleLoginsIDtoRemove.GetRange(simpleLoginsIDtoRemove.Count - count, count);
					simpleLoginsIDtoRemove.RemoveRange(simpleLoginsIDtoRemove.Count - count, count);
					try
					{
						Log.LogDebug("BRAVALIAUserController.RemoveSingleLogins(): Try remove simpleLoginsPack...");
						var response = _serviceSl.delete_simple_login_information(simpleLoginsPack.ToArray());
						Log.LogInformation("BRAVALIAUserController.RemoveSingleLogins(): dltRspns.result = {0}", response.result);
						// Without a callback any non-OK result is fatal: the throw is caught just
						// below and rethrown, which ends the loop.
						if (callback == null)
						{
							if (response.result != SL_RESULT_CODE_TYPE.OK)
							{
								throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
							}
						}
						else
						{
							bool isSuccess = response.result == SL_RESULT_CODE_TYPE.OK;
							// The overall outcome is turned into its enum name and parsed back for
							// each result; OK gives Success and anything else
							// UnexpectedDeviceResponse.
							string faildReason = (isSuccess ? OperationStatusInfo.Success : OperationStatusInfo.UnexpectedDeviceResponse).ToString();
							if (response.error_information != null)
							{
								foreach (var entry in response.error_information)
								{
									var res = new UserControllerResult();
									// Keys named in error_information get their own result: OK
									// entries succeed and the rest take the batch outcome. Each
									// reported id is then removed from the pack so the loop below
									// does not report it twice.
									if (entry.result == SL_RESULT_CODE_TYPE.OK)
									{
										res.Result = true;
										res.Reason = OperationStatusInfo.Success;
									}
									else
									{
										res.Result = isSuccess;
										res.Reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), faildReason);
									}
									res.Count = 1;
									res.SimpleLogin = dictionary[entry.information.id];
									callback.Invoke(this, res);
									simpleLoginsPack.Remove(entry.information.id);
								}
							}

							// Ids not named in error_information take the batch outcome.
							foreach (var id in simpleLoginsPack)
							{
								var res = new UserControllerResult();
								res.Result = isSuccess;
								res.Reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), faildReason);
								res.Count = 1;
								res.SimpleLogin = dictionary[id];
								callback.Invoke(this, res);
							}
						}
					}
					catch (Exception e)
					{
						Log.LogError("BRAVALIAUserController.RemoveSingleLogins(): Exception caught: {0}", e);
						OperationStatusInfo reason = OperationStatusInfo.UnexpectedDeviceResponse;
						if (e is UserControllerException)
						{
							reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
						}

						if (callback == null)
						{
							throw new UserOperatorException(reason);
						}

						// With a callback, a failing batch marks every id left in its pack as
						// failed, and the loop moves on to the next batch.
						foreach (var id in simpleLoginsPack)
						{
							var res = new UserControllerResult();
							res.Result = false;
							res.Reason = reason;
							res.Count = 1;
							res.SimpleLogin = dictionary[id];
							callback.Invoke(this, res);
						}
					}
				}
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.RemoveSingleLogins(): Exception caught: {0}", e);

				OperationStatusInfo reason = OperationStatusInfo.UnexpectedDeviceResponse;
				if (e is UserControllerException)
				{
					reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
				}

				throw new UserOperatorException(reason);
			}
			finally
			{
				Logout();
			}
		}

		private void AddEditSimpleLogins(bool isAddOperation, IEnumerable<SimpleLoginValue> simpleLogins, UserControllerResultDelegate callback)
		{
			_cancelCurrentOperationFlag = false;
			Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): Started");
			Log.LogInformation("BRAVALIAUserController.AddEditSimpleLogins(): isAddOperation = {0}", isAddOperation);

			var simpleLogins1 = new List<SimpleLoginValue>();
			var dictionary = new Dictionary<int, SimpleLoginValue>();
			// A duplicate Id throws before Login, so new keys without a device id still need
			// distinct Ids, for example distinct negative numbers, to fit in this map.
			foreach (var simpleLoginValue in simpleLogins)
			{
				simpleLogins1.Add(simpleLoginValue);
				dictionary.Add(simpleLoginValue.Id, simpleLoginValue);
			}

			try
			{
				Login();

				while (simpleLogins1.Count > 0)
				{
					if (_cancelCurrentOperationFlag)
					{
						break;
					}

					int count = SimpleLoginOperationStep;
					if (simpleLogins1.Count < count)
					{
						count = simpleLogins1.Count;
					}

					// Batches of up to SimpleLoginOperationStep (20) are taken from the end of the
					// list, as in RemoveSingleLogins.
					List<SimpleLoginValue> simpleLoginsPack = simpleLogins1.GetRange(simpleLogins1.Count - count, count);
					simpleLogins1.RemoveRange(simpleLogins1.Count - count, count);
					SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] entries;
					SL_RESULT_CODE_TYPE operationResult;
					try
					{
						var simpleLoginsEntriesPack = new List<SIMPLE_LOGIN_INFORMATION_ENTRY>();
						foreach (var simpleLogin in simpleLoginsPack.ToArray()) // .ToArray() for Collection modified Exception
						{
							var sle = new SIMPLE_LOGIN_INFORMATION_ENTRY();
							sle.idSpecified = true;
							sle.id = simpleLogin.Id;
							// A negative Id marks a key that has no device id yet, so no id is
							// sent for it.
							if (sle.id < 0)
							{
								sle.idSpecified = false;
							}
							
							sle.name = simpleLogin.Name;
							sle.iconSpecified = true;
							// Domain icon ids are one-based and the device enum is zero-based:
							// IconId 1 becomes ICON_TYPE value 0, and
							// ConvertSimpleLoginEntryToValue adds the 1 back.
							sle.icon = (ICON_TYPE)(simpleLogin.IconId - 1);
							sle.authentication_modeSpecified = true;
							sle.authentication_mode = GetAuthenticationModeTypeByAuthenticationTypes(simpleLogin.AuthenticationMode);

							if (simpleLogin.AuthenticationMode == OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys.AuthenticationType.Local)
							{
								sle.local_user_setting = new LOCAL_USER_SIMPLE_LOGIN_SETTING_ENTRY();
								try
								{
									Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): Try to get user id by login username: {0}", simpleLogin.LoginUserName);
									// Local keys refer to a device user by id, so the login name
									// is resolved now; GetUserEntry throws for an unknown name,
									// and the catch reports the failure for this key alone.
									USER_INFORMATION_ENTRY localUser = GetUserEntry(simpleLogin.LoginUserName);
									sle.local_user_setting.id = localUser.id;
									sle.local_user_setting.idSpecified = true;
									Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): User id found: {0}", localUser.id);
								}
								catch (Exception e)
								{
									Log.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}", e);
									var reason = OperationStatusInfo.UnexpectedDeviceResponse;
									if (e is UserControllerException)
									{
										reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
									}

									if (callback == null)
									{
										throw new UserOperatorException(reason);
									}

									var res = new UserControllerResult();
									res.Result = false;
									res.Reason = reason;
									res.Count = 1;
									res.SimpleLogin = simpleLogin;
									res.AddFormatParams(res.SimpleLogin.Id.ToString());
									callback.Invoke(this, res);
									// Removing the key here keeps it out of the batch-result
									// reporting below; the continue skips adding it to the
									// request.
									simpleLoginsPack.Remove(simpleLogin);
									continue;
								}
							}
							else
							{
								sle.network_user_setting = new NETWORK_USER_SIMPLE_LOGIN_SETTING_ENTRY();
								if (userModel.IsLoginUserNameUpnFormatSupported())
								{
									if (simpleLogin.LoginUserName != null)
									{
										// With UPN support the name is split at the first '@':
										// 'user@domain' sends login_id 'user' and domain_name
										// 'domain'. A name without '@' is sent whole, and a null
										// name leaves login_id unset.
										int index = simpleLogin.LoginUserName.IndexOf('@');
										if (index >= 0)
										{
											sle.network_user_setting.login_id = simpleLogin.LoginUserName.Substring(0, index);
											sle.network_user_setting.domain_name = simpleLogin.LoginUserName.Substring(index + 1);
										}
										else
										{
											sle.network_user_setting.login_id = simpleLogin.LoginUserName;
										}
									}
								}
								else
								{
									// Without UPN support the whole string, any '@' included,
									// becomes the login id.
									sle.network_user_setting.login_id = simpleLogin.LoginUserName;
								}

								sle.network_user_setting.password = simpleLogin.LoginPassword;
							}

							sle.password_input_modeSpecified = true;
							sle.password_input_mode = GetOnOffTypeByBool(simpleLogin.PasswordLogin);

							simpleLoginsEntriesPack.Add(sle);
						}

						if (isAddOperation)
						{
							Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): Try to add simpleLoginsPack...");
							var response = _serviceSl.add_simple_login_information(simpleLoginsEntriesPack.ToArray());
							Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): addResponse.result = {0}", response.result);
							entries = response.error_information;
							operationResult = response.result;
						}
						else
						{
							Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): Try to edit simpleLoginsPack...");
							var response = _serviceSl.update_simple_login_information(simpleLoginsEntriesPack.ToArray());
							Log.LogDebug("BRAVALIAUserController.AddEditSimpleLogins(): editResponse.result = {0}", response.result);
							entries = response.error_information;
							operationResult = response.result;
						}

						// / Handling results /
						if (callback == null)
						{
							Log.LogError("BRAVALIAUserController.AddEditSimpleLogins(): callback = null");
							if (operationResult != SL_RESULT_CODE_TYPE.OK)
							{
								throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
							}
						}
						else
						{
							// ERROR counts as success for every key not named in
							// error_information; only the named keys get their own failure reason.
							bool isSuccess = operationResult == SL_RESULT_CODE_TYPE.OK || operationResult == SL_RESULT_CODE_TYPE.ERROR;
							OperationStatusInfo faildReason = isSuccess ? OperationStatusInfo.Success : OperationStatusInfo.UnexpectedDeviceResponse;
							if (entries != null && operationResult == SL_RESULT_CODE_TYPE.ERROR)
							{
								foreach (var entry in entries)
								{
									var res = new UserControllerResult();
									if (entry.result == SL_RESULT_CODE_TYPE.OK)
									{
										res.Result = true;
										res.Reason = OperationStatusInfo.Success;
									}
									else
									{
										res.Result = false;
										res.Reason = GetFaildReasonSimpleLogin(entry.result);
									}
									res.Count = 1;
									SimpleLoginValue convertToValue;
									// A key is matched by id first and, for new keys that were
									// sent without an id, by name; duplicate names match the first
									// key with that name.
									if (!dictionary.TryGetValue(entry.information.id, out convertToValue))
									{
										convertToValue = dictionary.Values.FirstOrDefault(slk => slk.Name == entry.information.name);
									}

									res.SimpleLogin = convertToValue;
									res.AddFormatParams(res.SimpleLogin.Id.ToString());
									simpleLoginsPack.Remove(convertToValue);
									callback.Invoke(this, res);
								}
							}

							// Keys not named in the error list take the batch outcome.
							foreach (var simpleLogin in simpleLoginsPack)
							{
								var res = new UserControllerResult();
								res.Result = isSuccess;
								res.Reason = faildReason;
								res.Count = 1;
								res.SimpleLogin = simpleLogin;
								res.AddFormatParams(res.SimpleLogin.Id.ToString());
								callback.Invoke(this, res);
							}
						}
					}
					catch (Exception e)
					{
						Log.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}", e);
						var reason = OperationStatusInfo.UnexpectedDeviceResponse;
						if (e is UserControllerException)
						{
							reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
						}

						if (callback == null)
						{ 
							throw new UserOperatorException(reason);
						}

						foreach (var simpleLogin in simpleLoginsPack)
						{
							var res = new UserControllerResult();
							res.Result = false;
							res.Reason = reason;
							res.Count = 1;
							res.SimpleLogin = simpleLogin;
							res.AddFormatParams(res.SimpleLogin.Id.ToString());
							callback.Invoke(this, res);
						}
					}
				}
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.AddEditSimpleLogins(): Exception caught: {0}", e);
				var reason = OperationStatusInfo.UnexpectedDeviceResponse;
				if (e is UserControllerException)
				{
					reason = (OperationStatusInfo)Enum.Parse(typeof(OperationStatusInfo), e.Message);
				}

				// Failures outside the per-batch handling, such as a failed Login, are rethrown as
				// UserOperatorException even when a callback is given.
				throw new UserOperatorException(reason);
			}
			finally
			{
				Logout();
			}
		}

		/// <summary>
		/// Searches only the cached full list and never loads it; an empty string means there is no
		/// cache or no match.
		/// </summary>
		private string GetLoginUserNameByIdFromCache(int id)
		{
			Log.LogDebug("BRAVALIAUserController.GetLoginUserNameByIdFromCache(): Started");
			Log.LogInformation("BRAVALIAUserController.GetLoginUserNameByIdFromCache(): looking for user with id = {0}", id);
			var loginUserName = String.Empty;
			if (_userListCache2 != null)
			{
				foreach (var item in _userListCache2)
				{
					if (item.id == id)
					{
						loginUserName = item.login_user_name;
						Log.LogInformation("BRAVALIAUserController.GetLoginUserNameByIdFromCache(): founded loginUserName = {0}", loginUserName);
						break;
					}
				}
			}

			Log.LogDebug("BRAVALIAUserController.GetLoginUserNameByIdFromCache(): Finished. Result = {0}", loginUserName);

			return loginUserName;
		}

		/// <summary>
		/// The cache is loaded only when null, so a list left by an earlier GetUserList,
		/// AddOrUpdateUser or other enumeration is reused as it stands, also across public calls.
		/// </summary>
		private USER_INFORMATION_ENTRY GetUserEnrtyByIdFromCache(int id)
		{
			Log.LogDebug("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Started");
			Log.LogInformation("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Looking for user with id = {0}", id);
			// GetUserListNoResult reads the list within the caller's session, so the session
			// token stays in place.
			if (_userListCache2 == null)
			{
				GetUserListNoResult();
			}
			// GetUserListNoResult also fills _userListCache2, so the list is non-null here unless
			// that call throws first.
			foreach (var item in _userListCache2)
			{
				if (item.id == id)
				{
					Log.LogInformation("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Founded loginUserName = {0}", item.login_user_name);
					return item;
				}
			}

			Log.LogDebug("BRAVALIAUserController.GetUserEnrtyByIdFromCache(): Finished. Result = null");

			return null;
		}
		#endregion
		#region Tools

		/// <summary>
		/// The login.
		/// </summary>
		/// <exception cref="UserAuthenticationException">
		/// </exception>
		private void Login()
		{
			// StartService must have run before; without the user-list proxy no session can be
			// opened.
			if (_service == null)
			{
				Log.LogError("BRAVALIAUserController.Login(): service = null");
				throw new UserAuthenticationException(OperationStatusInfo.UnexpectedDeviceResponse);
			}

			try
			{
				// The token from the login controller is copied to both proxies, and every later
				// SOAP request authenticates with the token its proxy holds at that moment.
				var res = _loginController.Login(true);
				var loginCode = res.ResultCode;
				if (loginCode == LoginResult.LoginResultCodeType.Success)
				{
					_service.UserToken = res.UserToken;
				}
				else
				{
					Log.LogError("BRAVALIAUserController.Login(): loginResponse.result = {0}", res.ResultCode);
					throw new UserAuthenticationException(OperationStatusInfo.AuthenticationError);
				}

				if (_serviceSl != null)
				{
					_serviceSl.UserToken = res.UserToken;
				}
			}
			catch (Exception e)
			{
				// Any failure, including the authentication error thrown just above, clears both
				// tokens so no half-set session stays on the proxies.
				_service.UserToken = null;
				if (_serviceSl != null)
				{
					_serviceSl.UserToken = null;
				}

				Log.LogError("BRAVALIAUserController.Login(): Exception caught: {0}", e);
				if (e is WebException)
				{
					// Only a timeout or a connection failure becomes ConnectionError; every other
					// failure, including the one thrown above, becomes AuthenticationError.
					if (((WebException)e).Status == WebExceptionStatus.Timeout 
						|| ((WebException)e).Status == WebExceptionStatus.ConnectFailure)
					{
						throw new UserAuthenticationException(OperationStatusInfo.ConnectionError);
					}
				}

				throw new UserAuthenticationException(OperationStatusInfo.AuthenticationError);
			}
		}

		/// <summary>
		/// The logout.
		/// </summary>
		private void Logout()
		{
			// Errors from the device are ignored and both tokens are cleared in any case; after a
			// failed Login the token is already null, so no device call is made and only the
			// fields are reset.
			if (_service == null)
			{
				return;
			}

			try
			{
				if (_service.UserToken != null)
				{
					_loginController.Logout(_service.UserToken);
				}
			}
			catch (Exception)
			{
				// Ignore
			}
			_service.UserToken = null;
			if (_serviceSl != null)
			{
				_serviceSl.UserToken = null;
			}
		}

		/// <summary>
		/// The start service.
		/// </summary>
		private void StartService()
		{
			_service = new UserListService();
			// The proxy's default URL starts with a fixed local host prefix; replacing that prefix
			// with _soapParams.Uri keeps the service path while pointing at the device.
			_service.Url = _service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
			_service.Timeout = _soapParams.SoapTimeout;

			// The simple-login proxy exists only when the model supports simple logins; Login and
			// Logout check it for null before touching its token.
			if (userModel.IsSimpleLoginsSupported())
			{
				_serviceSl = new AuthenticationAuthorizationSettingService();
				_serviceSl.Url = _serviceSl.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
				_serviceSl.Timeout = _soapParams.SoapTimeout;
			}

			// Logging in here checks the new proxies and sets their tokens; the constructor logs
			// out right after.
			Login();
		}


		/// <summary>
		/// The end service.
		/// </summary>
		private void EndService()
		{
			// Logs out before dropping the proxies; afterwards Login throws
			// UnexpectedDeviceResponse until StartService runs again.
			Logout();

			_service = null;
			_serviceSl = null;
		}

		/// <summary>
		/// The user value to user entry.
		/// </summary>
		/// <param name="userValue">
		/// The user value.
		/// </param>
		/// <returns>
		/// The <see cref="USER_INFORMATION_ENTRY"/>.
		/// </returns>
		private USER_INFORMATION_ENTRY UserValueToUserEntry(UserValue userValue)
		{
			var userEntry = new USER_INFORMATION_ENTRY();
			userEntry.email_address = userValue.UserEmail;
			// A non-empty UserNewLogin replaces the login, which is how EditUser renames a user.
			userEntry.login_user_name = string.IsNullOrEmpty(userValue.UserNewLogin) ? userValue.UserLogin : userValue.UserNewLogin;
			userEntry.user_name = userValue.UserName;
			userEntry.furigana = userValue.UserNameKana;

			// Without IsChangePassword no password is written; EditUser copies the stored one back
			// in that case.
			if (userValue.IsChangePassword)
			{
				userEntry.login_user_password = userValue.UserPassword;
			}

			try
			{
				// Only codes that parse as int are sent; null, non-numeric or out-of-range codes
				// become 'OTHER'. For example '0042' is sent as '0042' and 'Sales' as 'OTHER',
				// which UserEntryToUserValue reads back as 'Other'.
				int.Parse(userValue.UserAccountCode);
				userEntry.account_code = userValue.UserAccountCode;
			}
			catch
			{
				userEntry.account_code = "OTHER";
			}

			userEntry.access_levelSpecified = true;
			// Authority 0 maps to USER; any other value maps to ADMINISTRATOR.
			userEntry.access_level = userValue.UserAuthority == 0 ? ACCESS_LEVEL_TYPE.USER : ACCESS_LEVEL_TYPE.ADMINISTRATOR;
			// Each restriction is written only when the model supports it, with its Specified flag
			// set so the XML element is serialized; unsupported ones stay unspecified.
			if (userModel.IsJobAuthorizationSettingsSupported())
			{
				JOB_AUTHORIZATION_ENTRY jA = userEntry.job_authorization = new JOB_AUTHORIZATION_ENTRY();
				if (userModel.SupportPrintBlackAndWhite)
				{
					jA.print_restriction_black_and_white = GetPermitProhibit(userValue.RestrPrintBlackAndWhite);
					jA.print_restriction_black_and_whiteSpecified = true;
				}

				if (userModel.SupportPrintFullColor)
				{
					jA.print_restriction_full_color = GetPermitProhibit(userValue.RestrPrintFullColor);
					jA.print_restriction_full_colorSpecified = true;
				}

				if (userModel.SupportCopyBlackAndWhite)
				{
					jA.copy_restriction_black_and_white = GetPermitProhibit(userValue.RestrCopyBlackAndWhite);
					jA.copy_restriction_black_and_whiteSpecified = true;
				}

				if (userModel.SupportCopySingleColor)
				{
					jA.copy_restriction_single_color = GetPermitProhibit(userValue.RestrCopySingleColor);
					jA.copy_restriction_single_colorSpecified = true;
				}

				if (userModel.SupportCopyFullColor)
				{
					jA.copy_restriction_full_color = GetPermitProhibit(userValue.RestrCopyFullColor);
					jA.copy_restriction_full_colorSpecified = true;
				}

				// The fax send restriction also needs the fax board the constructor detected.
				if (userModel.SupportFaxTx && IsFaxBoardInstalled)
				{
					jA.fax_send_restriction = GetPermitProhibit(userValue.RestrFaxTX);
					jA.fax_send_restrictionSpecified = true;
				}

				if (userModel.SupportSend)
				{
					jA.send_restriction = GetPermitProhibit(userValue.RestrSend);
					jA.send_restrictionSpecified = true;
				}

				if (userModel.SupportStoreInBox)
				{
					jA.storing_restriction_in_box = GetPermitProhibit(userValue.RestrStoreInBox);
					jA.storing_restriction_in_boxSpecified = true;
				}

				if (userModel.SupportStoringInMemory)
				{
					jA.storing_restriction_in_memory = GetPermitProhibit(userValue.RestrStoringInMemory);
					jA.storing_restriction_in_memorySpecified = true;
				}

				if (userModel.SupportDuplex != null || userModel.SupportDuplex != null)
				{
					// Duplex, combine and EcoPrint strings must match the display strings
					// registered in the static constructor; an unknown string throws
					// KeyNotFoundException, which AddUsers, AddOrUpdateUser and EditUser report as
					// UnexpectedDeviceResponse.
					if (!string.IsNullOrEmpty(userValue.RestrDuplex))
					{
						jA.copy_print_duplex = StringToduplexRestriction[userValue.RestrDuplex];
						jA.copy_print_duplexSpecified = true;
					}
				}

				if (userModel.SupportCombine != null || userModel.SupportCombine != null)
				{
					if (!string.IsNullOrEmpty(userValue.RestrCombine))
					{
						jA.copy_print_combine = StringTocombineRestriction[userValue.RestrCombine];
						jA.copy_print_combineSpecified = true;
					}
				}

				if (userModel.SupportEcoPrint != null || userModel.SupportEcoPrint != null)
				{
					if (!string.IsNullOrEmpty(userValue.RestrEcoPrint))
					{
						jA.copy_print_ecoprint = StringToEcoPrintRestriction[userValue.RestrEcoPrint];
						jA.copy_print_ecoprintSpecified = true;
					}
				}
			}

			if (userModel.UserIdCardInformation != null && userValue.UserIdCardInformation != null)
			{
				// Card data is sent only when the device reported ID cards active; otherwise it is
				// dropped without error.
				if (IsIdCardActivated)
				{
					userEntry.ic_card_information = new IC_CARD_INFORMATION_ENTRY();
					userEntry.ic_card_information.unique_id = userValue.UserIdCardInformation;
				}
			}

			if (userModel.UserDefaultAddressBook != null)
			{
				if (!string.IsNullOrEmpty(userValue.UserDefaultAddressBook))
				{
					if (userEntry.personalize == null)
					{
						userEntry.personalize = new PERSONALIZE_INFORMATION_ENTRY();
					}

					// 'Machine address book' selects the internal book and any other value is
					// taken as an external book name. For example 'External address book 3' with
					// send screen 'Destination' writes ADDRESS_BOOK_EXTERNAL together with
					// ADDRESS_BOOK_EXTERNAL_3.
					if (userValue.UserDefaultAddressBook.Equals(DefaultAddressBookToString[DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK]))
					{
						userEntry.personalize.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK;
						userEntry.personalize.default_address_bookSpecified = true;
					}
					else
					{
						// With isExtAddress and send screen 'Address Book' the internal book stays
						// the default while the named external book is still recorded as the
						// external choice.
						if (isExtAddress && userValue.UserSendDefaultOperation == "Address Book")
						{
							userEntry.personalize.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK;
						}
						else
						{
							userEntry.personalize.default_address_book = DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL;
						}

						userEntry.personalize.default_external_address_book = StringToDefaultExternalAddressBook[userValue.UserDefaultAddressBook];
						userEntry.personalize.default_address_bookSpecified = true;
						userEntry.personalize.default_external_address_bookSpecified = true;
					}
				}
			}

			if (userModel.UserLanguage != null || userModel.UserDefaultOperation != null)
			{
				if (userEntry.personalize == null)
				{
					userEntry.personalize = new PERSONALIZE_INFORMATION_ENTRY();
				}

				if (userModel.UserLanguage != null)
				{
					if (!string.IsNullOrEmpty(userValue.UserLanguage))
					{
						userEntry.personalize.display_language = StringToLanguage[userValue.UserLanguage];
						userEntry.personalize.display_languageSpecified = true;
					}
				}

				if (userModel.UserDefaultOperation != null)
				{
					// The default screen is checked against the model's full list, not the
					// device-filtered AllOperations; only AddOrUpdateUser applies the device
					// filter first, through SetCorrectDefaultOperation.
					if (!string.IsNullOrEmpty(userValue.UserDefaultOperation)
						&& userModel.AllOperations.Contains(userValue.UserDefaultOperation))
					{
						userEntry.personalize.default_screen = StringToScreen[userValue.UserDefaultOperation];
						userEntry.personalize.default_screenSpecified = true;
					}
				}

				if (userModel.UserSendDefaultOperation != null)
				{
					if (!string.IsNullOrEmpty(userValue.UserSendDefaultOperation))
					{
						// With isExtAddress, 'Ext Address Book' is stored as the plain
						// address-book screen; UserEntryToUserValue restores it from the external
						// default address book.
						if (isExtAddress && userValue.UserSendDefaultOperation == "Ext Address Book")
						{
							userEntry.personalize.send_default_screen = StringToSendScreen["Address Book"];
						}
						else
						{
							userEntry.personalize.send_default_screen = StringToSendScreen[userValue.UserSendDefaultOperation];
						}

						userEntry.personalize.send_default_screenSpecified = true;
					}
				}

				if (userModel.UserDefaultApplication != null)
				{
					// The application name is replaced by the AppNumber of the matching
					// application; an unmatched name is kept as it is and, when adding,
					// AddUsersToDevice refuses it as InvalidApplication. Empty and 'None' values
					// send nothing.
					if (!string.IsNullOrEmpty(userValue.UserDefaultApplication) && userValue.UserDefaultApplication != None && userModel.AllApplications != null)
					{
						userEntry.personalize.default_screen_application = userValue.UserDefaultApplication;
						foreach (ActivatedApplication appDescriptor in userModel.AllApplications)
						{
							if (appDescriptor.AppName.Equals(userValue.UserDefaultApplication))
							{
								userEntry.personalize.default_screen_application = appDescriptor.AppNumber;
								break;
							}
						}
					}
				}
			}

			Log.LogDebug("BRAVALIAUserController.UserValueToUserEntry(): Finished. Returns {0} value",
				userEntry != null ? "NOT <null>" : "<null>");

			return userEntry;
		}

		/// <summary>
		/// The user entry to user value.
		/// </summary>
		/// <param name="userEntry">
		/// The user entry.
		/// </param>
		/// <returns>
		/// The <see cref="UserValue"/>.
		/// </returns>
		private UserValueFull UserEntryToUserValue(USER_INFORMATION_ENTRY userEntry)
		{
			var userValue = new UserValueFull();
			userValue.UserEmail = userEntry.email_address;
			userValue.UserLogin = userEntry.login_user_name;
			userValue.UserName = userEntry.user_name;
			userValue.UserNameKana = userEntry.furigana;
			// The password is copied exactly as the device returned it.
			userValue.UserPassword = userEntry.login_user_password;
			if (userModel.IsAccountCodeSupported())
			{
				int result;
				// Numeric codes pass through and anything else reads as 'Other', the same label
				// GetAccountCodes appends; models without account codes get 'N/A'.
				if (int.TryParse(userEntry.account_code, out result))
				{
					userValue.UserAccountCode = userEntry.account_code;
				}
				else
				{
					userValue.UserAccountCode = "Other";
				}
			}
			else
			{
				userValue.UserAccountCode = "N/A";
			}

			if (userEntry.access_levelSpecified)
			{
				// Authority comes from user_type, and for normal users from access_level. Only
				// known types set authority, so other users keep the default.
				switch (userEntry.user_type)
				{
					case USER_TYPE.DEVICE_ADMIN:
						userValue.IsDefaultAdmin = true;
						userValue.UserAuthority = 1;
						break;
					case USER_TYPE.DEFAULT_GROUP:
						userValue.UserAuthority = 1;
						userValue.IdDefaultDeviceAdmin = true;
						break;
					case USER_TYPE.NORMAL:
						userValue.UserAuthority = userEntry.access_level == ACCESS_LEVEL_TYPE.USER ? 0 : 1;
                        if(userValue.UserLogin.Equals(currentLoginUser.UserLogin))
                           userValue.IsDefaultAdmin = true;
                        break;
				}
			}

			if (userModel.IsJobAuthorizationSettingsSupported() && userEntry.job_authorization != null)
			{
				if (userModel.SupportPrintBlackAndWhite)
				{
					userValue.RestrPrintBlackAndWhite = GetBool(userEntry.job_authorization.print_restriction_black_and_white);
				}

				if (userModel.SupportPrintFullColor)
				{
					userValue.RestrPrintFullColor = GetBool(userEntry.job_authorization.print_restriction_full_color);
				}

				if (userModel.SupportCopyBlackAndWhite)
				{
					userValue.RestrCopyBlackAndWhite = GetBool(userEntry.job_authorization.copy_restriction_black_and_white);
				}

				if (userModel.SupportCopySingleColor)
				{
					userValue.RestrCopySingleColor = GetBool(userEntry.job_authorization.copy_restriction_single_color);
				}

				if (userModel.SupportCopyFullColor)
				{
					userValue.RestrCopyFullColor = GetBool(userEntry.job_authorization.copy_restriction_full_color);
				}

				// Unlike the write side, the fax restriction is read without checking for a fax
				// board.
				if (userModel.SupportFaxTx)
				{
					userValue.RestrFaxTX = GetBool(userEntry.job_authorization.fax_send_restriction);
				}

				if (userModel.SupportSend)
				{
					userValue.RestrSend = GetBool(userEntry.job_authorization.send_restriction);
				}

				if (userModel.SupportStoreInBox)
				{
					userValue.RestrStoreInBox = GetBool(userEntry.job_authorization.storing_restriction_in_box);
				}

				if (userModel.SupportStoringInMemory)
				{
					userValue.RestrStoringInMemory = GetBool(userEntry.job_authorization.storing_restriction_in_memory);
				}
			}

			if (userModel.UserIdCardInformation != null && IsIdCardActivated && userEntry.ic_card_information != null && userEntry.ic_card_information.unique_id != null)
			{
				userValue.UserIdCardInformation = userEntry.ic_card_information.unique_id;
			}

			if (userModel.UserLanguage != null && userEntry.personalize != null && userEntry.personalize.display_languageSpecified)
			{
				// These dictionary lookups throw KeyNotFoundException for enum values not
				// registered in the static constructor, which GetUserList reports as
				// UnexpectedDeviceResponse.
				userValue.UserLanguage = LanguageToString[userEntry.personalize.display_language];
			}

			if (userModel.UserDefaultOperation != null && userEntry.personalize != null && userEntry.personalize.default_screenSpecified)
			{
				userValue.UserDefaultOperation = ScreenToString[userEntry.personalize.default_screen];
			}

			if (userModel.UserDefaultApplication != null && userEntry.personalize != null)
			{
				if (userEntry.personalize.default_screen_application != null)
				{
					userValue.UserDefaultApplication = userEntry.personalize.default_screen_application;
				}
				else
				{
					// A missing application reads as 'None', the same value UserValueToUserEntry
					// skips on the way back.
					userValue.UserDefaultApplication = None;
				}
			}

			if (userModel.UserDefaultAddressBook != null && userEntry.personalize != null && userEntry.personalize.default_address_bookSpecified)
			{
				userValue.UserDefaultAddressBook = DefaultAddressBookToString[userEntry.personalize.default_address_book];

				// For external books the generic label is replaced by the numbered one:
				// ADDRESS_BOOK_EXTERNAL with ADDRESS_BOOK_EXTERNAL_2 reads as 'External address
				// book 2' in both UserDefaultAddressBook and UserDefaultExternalAddressBook.
				if (!userEntry.personalize.default_address_book.Equals(DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK) && userEntry.personalize.default_external_address_bookSpecified)
				{
					userValue.UserDefaultAddressBook = userValue.UserDefaultExternalAddressBook = DefaultExternalAddressBookToString[userEntry.personalize.default_external_address_book];
				}
			}

			if (userModel.UserSendDefaultOperation != null && userEntry.personalize != null && userEntry.personalize.send_default_screenSpecified)
			{
				// The reverse of the write-side mapping: the plain address-book screen together
				// with an external default book reads as 'Ext Address Book'.
				if (isExtAddress && userEntry.personalize.send_default_screen == SEND_DEFAULT_SCREEN_TYPE.ADDRESSBOOK && userEntry.personalize.default_address_book == DEFAULT_ADDRESS_BOOK_TYPE.ADDRESS_BOOK_EXTERNAL)
				{
					userValue.UserSendDefaultOperation = SendScreenToString[SEND_DEFAULT_SCREEN_TYPE.ADDRESSBOOK_EXTERNAL];
				}
				else
				{
					userValue.UserSendDefaultOperation = SendScreenToString[userEntry.personalize.send_default_screen];
				}
			}

			if (userModel.SupportDuplex != null && userEntry.job_authorization != null && userEntry.job_authorization.copy_print_duplexSpecified)
			{
				userValue.RestrDuplex = DuplexRestrictionToString[userEntry.job_authorization.copy_print_duplex];
			}

			if (userModel.SupportCombine != null && userEntry.job_authorization != null && userEntry.job_authorization.copy_print_combineSpecified)
			{
				userValue.RestrCombine = CombineRestrictionToString[userEntry.job_authorization.copy_print_combine];
			}

			if (userModel.SupportEcoPrint != null && userEntry.job_authorization != null && userEntry.job_authorization.copy_print_ecoprintSpecified)
			{
				userValue.RestrEcoPrint = EcoPrintRestrictionToString[userEntry.job_authorization.copy_print_ecoprint];
			}

			return userValue;
		}

		/// <summary>
		/// The get user entry.
		/// </summary>
		/// <param name="userLogin">
		/// The user login.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// </exception>
		/// <returns>
		/// The <see cref="USER_INFORMATION_ENTRY"/>.
		/// </returns>
		private USER_INFORMATION_ENTRY GetUserEntry(string userLogin)
		{
			Log.LogDebug("BRAVALIAUserController.GetUserEntry(): Started");
			Log.LogInformation("BRAVALIAUserController.GetUserEntry(): User login = {0}", userLogin);

			var request = new search_user_information_by_login_user_nameRequest();
			request.login_user_name = userLogin;

			// Searches the device by exact login name within the caller's session; no login or
			// logout happens here.
			var response = _service.search_user_information_by_login_user_name(request);

			if (response.result == RESULT_CODE_TYPE.OK && response.user_information != null)
			{
				Log.LogInformation("BRAVALIAUserController.GetUserEntry(): User found: User login = {0}", userLogin);
				return response.user_information;
			}

			Log.LogInformation("BRAVALIAUserController.GetUserEntry(): User not found: User login = {0}", userLogin);
			// Never returns null: a non-OK result or an empty answer, whether the user is missing
			// or the device failed, throws CannotFindUser, which AddUsers and AddOrUpdateUser
			// treat as a user that does not exist yet.
			throw new UserOperatorException(OperationStatusInfo.CannotFindUser);
		}

		/// <summary>
		/// The remove users by i ds.
		/// </summary>
		/// <param name="usersIDtoRemove">
		/// The users i dto remove.
		/// </param>
		/// <exception cref="UserOperatorException">
		/// </exception>
		private void RemoveUsersByIDs(List<int> usersIDtoRemove)
		{
			Log.LogDebug("BRAVALIAUserController.RemoveUsersByIDs(): Started");
			if (usersIDtoRemove.Count > 0)
			{
				var usersIDPackToRemove = new List<int>();
				// Walks the ids from last to first and deletes in batches of OperationStep (50),
				// closing a batch at 50 ids or at the first element. For 120 ids the batches cover
				// positions 120 down to 71, 70 down to 21 and 20 down to 1; a failed batch throws
				// and leaves earlier batches deleted.
				for (int i = usersIDtoRemove.Count; i > 0; i--)
				{
					usersIDPackToRemove.Add(usersIDtoRemove[i - 1]);

					if (usersIDPackToRemove.Count == OperationStep || i == 1)
					{
						Log.LogDebug("BRAVALIAUserController.RemoveUsersByIDs(): Try remove found users");
						var removeRespounse = _service.delete_user_information(usersIDPackToRemove.ToArray());

						if (removeRespounse.result != RESULT_CODE_TYPE.OK)
						{
							Log.LogError("BRAVALIAUserController.RemoveUsersByIDs(): deleteResponse.result = {0}", removeRespounse.result);
							throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
						}

						usersIDPackToRemove = new List<int>();
					}
				}

				return;
			}

			Log.LogInformation("BRAVALIAUserController.RemoveUsersByIDs(): usersIDtoRemove.Count = 0");
		}

		/// <summary>
		/// The get user list no result.
		/// </summary>
		/// <exception cref="UserControllerException">
		/// </exception>
		/// <returns>
		/// The <see cref="UserListValue"/>.
		/// </returns>
		internal UserListValue GetUserListNoResult()
		{
			var userEntries = new List<USER_INFORMATION_ENTRY>();
			Log.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Started");
			// Needs a session opened by the caller and neither logs in nor out. _userListCache2 is
			// reset at once, so a failure leaves it holding only the pages read so far.
			_userListCache2 = new List<USER_INFORMATION_ENTRY>();
			try
			{
				var userList = new UserListValue();

				Log.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Get enumerationRequest");
				var enumerationRequest = new create_user_information_enumerationRequest();
				enumerationRequest.number = OperationStep;

				var enumerationResponse = _service.create_user_information_enumeration(enumerationRequest);

				if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
				{
					Log.LogError("BRAVALIAUserController.GetUserListNoResult(): enumerationResponse.result = {0}", enumerationResponse.result);
					throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
				}

				Log.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Get getListResponse");
				while (true)
				{
					var getListRequest = new get_user_information_listRequest { enumeration = enumerationResponse.enumeration };
					var getListResponse = _service.get_user_information_list(getListRequest);
					if (getListResponse.result == RESULT_CODE_TYPE.ENUMERATION_IS_LOCKED)
					{
						continue;
					}

					if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END_OF_LIST)
					{
						Log.LogError("BRAVALIAUserController.GetUserListNoResult(): getListResponse.result = {0}", getListResponse.result);
						throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
					}

					// Each page first replaces _userListCache; after the loop it is overwritten
					// with every non-default-group entry.
					_userListCache = getListResponse.user_information;
					_userListCache2.AddRange(getListResponse.user_information);
					foreach (var userEntry in getListResponse.user_information)
					{
						// Default-group entries stay in _userListCache2 but are left out of the
						// returned list and of _userListCache, so counts taken from _userListCache
						// exclude them.
						if (userEntry.user_type != USER_TYPE.DEFAULT_GROUP)
						{
							userEntries.Add(userEntry);
							var user = UserEntryToUserValue(userEntry);
							if (user.UserLogin.Equals(currentLoginUser.UserLogin))
							{
								user.IsDefaultAdmin = true;
							}

							userList.AddUser(user);
						}
					}

					if (getListResponse.result == RESULT_CODE_TYPE.END_OF_LIST)
					{
						break;
					}
				}

				Log.LogInformation("BRAVALIAUserController.GetUserListNoResult(): List was gotten. try to destroy enumeration");
				try
				{
					var destroyRequest = new destroy_user_information_enumerationRequest { enumeration = enumerationResponse.enumeration };
					_service.destroy_user_information_enumeration(destroyRequest);
				}
				catch (Exception e)
				{
					Log.LogError("BRAVALIAUserController.GetUserListNoResult(): Exception caught: {0}", e);
				}

				Log.LogDebug("BRAVALIAUserController.GetUserListNoResult(): Finished");
				_userListCache = userEntries.ToArray();
				return userList;
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.GetUserListNoResult(): Exception caught {0}", e);

				if (e is UserControllerException)
				{
					throw e;
				}

				throw new UserOperatorException(OperationStatusInfo.UnexpectedDeviceResponse);
			}
		}

		/// <summary>
		/// The get faild reason simple login.
		/// </summary>
		/// <param name="error">
		/// The error.
		/// </param>
		/// <returns>
		/// The <see cref="OperationStatusInfo"/>.
		/// </returns>
		private static OperationStatusInfo GetFaildReasonSimpleLogin(SL_RESULT_CODE_TYPE error)
		{
			// Three kinds of duplicate map to SimpleLoginKeyExists; every other code is reported
			// as UnexpectedDeviceResponse.
			switch (error)
			{
				case SL_RESULT_CODE_TYPE.DUPLICATED_USER_NAME:
					return OperationStatusInfo.SimpleLoginKeyExists;

				case SL_RESULT_CODE_TYPE.DUPLICATED_ID_IN_FUNCTION_KEY:
					return OperationStatusInfo.SimpleLoginKeyExists;

				case SL_RESULT_CODE_TYPE.AUTHENTICATION_INFO_ALREADY_REGISTERED_IN_DEVICE:
					return OperationStatusInfo.SimpleLoginKeyExists;

				default:
					return OperationStatusInfo.UnexpectedDeviceResponse;
			}
		}

		/// <summary>
		/// The get users count no login.
		/// </summary>
		private int GetUsersCountNoLogin()
		{
			Log.LogDebug("BRAVALIAUserController.GetUsersCountNoLogin(): Started");
			try
			{
				var request = new get_user_information_countRequest();
				// Uses the caller's session; any failure, exception included, yields -1, which
				// AddUsersToDevice treats as an unknown count.
				var response = _service.get_user_information_count(request);
				if (response.result == RESULT_CODE_TYPE.OK && response.countSpecified)
				{
					return response.count;
				}
			}
			catch (Exception e)
			{
				Log.LogError("BRAVALIAUserController.GetUsersCountNoLogin(): Exception caught: {0}", e);
			}

			return -1;
		}

		/// <summary>
		/// The add users to device.
		/// </summary>
		/// <param name="newUsers">
		/// The new users.
		/// </param>
		/// <param name="existUsersCount">
		/// The exist users count.
		/// </param>
		/// <returns>
		/// The <see cref="List"/>.
		/// </returns>
		private List<UserOperationResult> AddUsersToDevice(List<USER_INFORMATION_ENTRY> newUsers, int existUsersCount)
		{
			var operationResults = new List<UserOperationResult>();
			var newUsers1 = new List<USER_INFORMATION_ENTRY>();
			Log.LogDebug("BRAVALIAUserController.AddUsersToDevice(): Try add new users");
			Log.LogInformation("BRAVALIAUserController.AddUsersToDevice(): Exist users count = {0}", existUsersCount);
			for (int i = 0; i < newUsers.Count; i++)
			{
				// Once the running count equals MaxUsers, every remaining user is refused with
				// MaxUsersOnDevice and no device call is made for it.
				if (existUsersCount == userModel.MaxUsers)
				{
					UserOperationResult addUserOperationResult = new UserOperationResult(false, OperationStatusInfo.MaxUsersOnDevice, newUsers[i].login_user_name);
					operationResults.Add(addUserOperationResult);
				}
				else
				{
					// A default application must equal an AppNumber of the model's applications;
					// otherwise the user is refused with InvalidApplication and never sent.
					if (newUsers[i] != null && newUsers[i].personalize != null && !string.IsNullOrEmpty(newUsers[i].personalize.default_screen_application))
					{
						var app = true;
						foreach (var craftedActivatedApplication in userModel.AllApplications)
						{
							if (craftedActivatedApplication.AppNumber == newUsers[i].personalize.default_screen_application)
							{
								app = false;
								break;
							}
						}

						if (app)
						{
							var addUserRes = new UserOperationResult(false, OperationStatusInfo.InvalidApplication, newUsers[i].login_user_name);
							operationResults.Add(addUserRes);
							continue;
						}
					}

					newUsers1.Add(newUsers[i]);
					// A batch is sent at 50 users, when it would exactly fill the device, or at
					// the last input. With MaxUsers 100, 95 existing and 10 new users, it goes out
					// after the fifth; if all five succeed the count reaches 100 and the other
					// five are refused.
					if (newUsers1.Count == OperationStep || (existUsersCount != -1 && existUsersCount + newUsers1.Count == userModel.MaxUsers) || i == newUsers.Count - 1)
					{
						var response = _service.add_user_information(newUsers1.ToArray());
						Log.LogInformation("BRAVALIAUserController.AddUsersToDevice(): addRespounse.result = {0}", response.result);
						// With no per-user errors and a non-OK result, a failure entry is
						// recorded for every batch member. The running count stays as it was.
						if (response.error_information == null && response.result != RESULT_CODE_TYPE.OK)
						{
							var reason = ErrorConvertor.GetFaildReason(response.result);
							foreach (var item in newUsers1)
							{
								var addUserOperationResult = new UserOperationResult(false, reason, item.login_user_name);
								operationResults.Add(addUserOperationResult);
							}
						}
						else
						{
							if (response.error_information == null)
							{
								response.error_information = new USER_LIST_ERROR_INFORMATION_ENTRY[0];
							}

							foreach (var item in newUsers1)
							{
								UserOperationResult addUserOperationResult = new UserOperationResult(true, OperationStatusInfo.Success, item.login_user_name);
								// Per-user errors are matched by login name; users not named there
								// are reported as added.
								foreach (var erIn in response.error_information)
								{
									if (item.login_user_name == erIn.user_information.login_user_name)
									{
										addUserOperationResult.Result = false;
										addUserOperationResult.Reason = ErrorConvertor.GetFaildReason(erIn.result);
										break;
									}
								}

								operationResults.Add(addUserOperationResult);
							}

							// Only users actually added raise the running count: a batch of 5 with
							// 2 error entries adds 3.
							existUsersCount += newUsers1.Count - response.error_information.Length;
						}

						newUsers1 = new List<USER_INFORMATION_ENTRY>();
						Log.LogDebug("BRAVALIAUserController.AddUsersToDevice(): Finished. Exist users count = {0}", existUsersCount);
					}
				}
			}

			return operationResults;
		}

		/// <summary>
		/// The get status by error information.
		/// </summary>
		/// <param name="errorInformation">
		/// The error information.
		/// </param>
		/// <returns>
		/// The <see cref="OperationStatusInfo"/>.
		/// </returns>
		private static OperationStatusInfo GetStatusByErrorInformation(IList<USER_LIST_ERROR_INFORMATION_ENTRY> errorInformation)
		{
			// Only the first error entry is considered; DUPLICATED_USER_NAME goes through
			// ErrorConvertor, and any other code or an empty list gives UnexpectedDeviceResponse.
			if (errorInformation != null && errorInformation.Count > 0)
			{
				var error = errorInformation[0].result;
				switch (error)
				{
					case RESULT_CODE_TYPE.DUPLICATED_USER_NAME:
						return ErrorConvertor.GetFaildReason(error);
				}

				Log.LogInformation("GetStatusByErrorInformation(): Individual error handler did not find appropriate exception message "
					+ "for '{0}' result code type. Following default message is used: '{1}'",
					errorInformation[0].result, OperationStatusInfo.UnexpectedDeviceResponse);
			}

			return OperationStatusInfo.UnexpectedDeviceResponse;
		}
	
		#endregion

		#region converters

		/// <summary>
		/// The convert simple login entry to value.
		/// </summary>
		/// <param name="entry">
		/// The entry.
		/// </param>
		/// <returns>
		/// The <see cref="SimpleLoginValue"/>.
		/// </returns>
		public SimpleLoginValue ConvertSimpleLoginEntryToValue(SIMPLE_LOGIN_INFORMATION_ENTRY entry)
		{
			var slv = new SimpleLoginValue();
			slv.Id = entry.id;
			slv.Name = entry.name;
			// Icon ids are shifted back to one-based; an unspecified icon leaves IconId at its
			// default.
			if (entry.iconSpecified)
			{
				slv.IconId = (int)entry.icon + 1;
			}

			slv.AuthenticationMode = GetAuthenticationTypesByAuthenticationModeType(entry.authentication_mode);

			if (entry.authentication_mode == AUTHENTICATION_MODE_TYPE.LOCAL)
			{
				if (entry.local_user_setting != null)
				{
					// Local keys get only the device user id here; GetSimpleLoginList then fills
					// in the login name and the admin flag.
					slv.LoginUserNameId = entry.local_user_setting.id;
				}
			}
			else
			{
				if (entry.network_user_setting != null)
				{
					slv.LoginUserName = entry.network_user_setting.login_id;
					if (userModel.IsLoginUserNameUpnFormatSupported() && !string.IsNullOrEmpty(entry.network_user_setting.domain_name))
					{
						// With UPN support a domain is joined back as 'login@domain', the inverse
						// of the split in AddEditSimpleLogins.
						slv.LoginUserName += "@" + entry.network_user_setting.domain_name;
					}
					slv.LoginPassword = entry.network_user_setting.password;
				}
			}

			slv.PasswordLogin = GetBoolByOnOffType(entry.password_input_mode);
			return slv;
		}

		/// <summary>
		/// The get authentication type by authentication mode type.
		/// </summary>
		/// <param name="mode">
		/// The mode.
		/// </param>
		/// <returns>
		/// The <see cref="AuthenticationType"/>.
		/// </returns>
		public static AuthenticationType GetAuthenticationTypesByAuthenticationModeType(AUTHENTICATION_MODE_TYPE mode)
		{
			// Any mode other than LOCAL or NETWORK is logged and treated as Local.
			if (mode == AUTHENTICATION_MODE_TYPE.LOCAL)
			{
				return AuthenticationType.Local;
			}

			if (mode == AUTHENTICATION_MODE_TYPE.NETWORK)
			{
				return AuthenticationType.Network;
			}

			Log.LogWarning("BRAVALIAUserControllerGetAuthenticationTypesByAuthenticationModeType(): Unexpected mode: {0}", mode);
			return AuthenticationType.Local;
		}

		/// <summary>
		/// The get authentication mode type by authentication type.
		/// </summary>
		/// <param name="mode">
		/// The mode.
		/// </param>
		/// <returns>
		/// The <see cref="AUTHENTICATION_MODE_TYPE"/>.
		/// </returns>
		public static AUTHENTICATION_MODE_TYPE GetAuthenticationModeTypeByAuthenticationTypes(AuthenticationType mode)
		{
			// Any value other than Local or Network is logged and sent as LOCAL.
			if (mode == AuthenticationType.Local)
			{
				return AUTHENTICATION_MODE_TYPE.LOCAL;
			}

			if (mode == AuthenticationType.Network)
			{
				return AUTHENTICATION_MODE_TYPE.NETWORK;
			}

			Log.LogWarning("BRAVALIAUserController.GetAuthenticationModeTypeByAuthenticationTypes(): Unexpected mode: {0}", mode);
			return AUTHENTICATION_MODE_TYPE.LOCAL;
		}

		/// <summary>
		/// The get bool by on off type.
		/// </summary>
		/// <param name="val">
		/// The val.
		/// </param>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		public static bool GetBoolByOnOffType(ON_OFF_TYPE val)
		{
			// Any value other than ON reads as false.
			return val == ON_OFF_TYPE.ON;
		}

		/// <summary>
		/// The get on off type by bool.
		/// </summary>
		/// <param name="val">
		/// The val.
		/// </param>
		/// <returns>
		/// The <see cref="ON_OFF_TYPE"/>.
		/// </returns>
		public static ON_OFF_TYPE GetOnOffTypeByBool(bool val)
		{
			if (!val)
			{
				return ON_OFF_TYPE.OFF;
			}

			return ON_OFF_TYPE.ON;
		}

		/// <summary>
		/// The get bool.
		/// </summary>
		/// <param name="val">
		/// The val.
		/// </param>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		public static bool GetBool(PERMIT_PROHIBIT_TYPE val)
		{
			// True means the job is permitted; any value other than PERMIT reads as false.
			return val == PERMIT_PROHIBIT_TYPE.PERMIT;
		}

		/// <summary>
		/// The get permit prohibit.
		/// </summary>
		/// <param name="val">
		/// The val.
		/// </param>
		/// <returns>
		/// The <see cref="PERMIT_PROHIBIT_TYPE"/>.
		/// </returns>
		public static PERMIT_PROHIBIT_TYPE GetPermitProhibit(bool val)
		{
			if (!val)
			{
				return PERMIT_PROHIBIT_TYPE.PROHIBIT;
			}

			return PERMIT_PROHIBIT_TYPE.PERMIT;
		}

		#endregion
	}
}
