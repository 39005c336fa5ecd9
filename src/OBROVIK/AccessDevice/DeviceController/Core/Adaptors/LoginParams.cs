/*
 * Holds command-center and device-user credentials plus an authentication mode string. The
 * accounting credentials fall back to the device-user values once IsUseDeviceUserInformation is
 * set. ToHashtable writes five entries under the key constants.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
	public class LoginParams
	{

		public const string COMMAND_CENTER_LOGIN = "command-center-login";
		public const string COMMAND_CENTER_PASSWORD = "command-center-password";
		public const string DEVICE_USER_LOGIN = "device-user-login";
		public const string DEVICE_USER_PASSWORD = "device-user-password";
		public const string AUTHENTICATION_MODE = "auth-mode";

		/// <summary>
		/// Defaults to false, so the accounting getters return their own fields until the setter
		/// below is used.
		/// </summary>
		private bool _isUseDeviceUserInformation;

		private string _commandCenterLogin = "admin";
		private string _commandCenterPassword = string.Empty;
		private string _userAccessLogin = string.Empty;
		private string _userAccessPassword = string.Empty;
		private string _authenticationMode = "DeviceSetting";
		private string _userAccessLoginForAccounting = string.Empty;
		private string _userAccessPasswordForAccounting = string.Empty;
		private string _accountAdministrationCode = string.Empty;

		public LoginParams()
		{
		}

		public LoginParams(Hashtable targetinfo)
		{
		}
    	
		public string CommandCenterLogin
		{
			get { return _commandCenterLogin; }
			set { _commandCenterLogin = value; }
		}

		public string CommandCenterPassword
		{
			get { return _commandCenterPassword; }
			set { _commandCenterPassword = value; }
		}

		public string UserAccessLogin
		{
			get { return _userAccessLogin; }
			set { _userAccessLogin = value; }
		}

		public string UserAccessPassword
		{
			get { return _userAccessPassword; }
			set { _userAccessPassword = value; }
		}

		public string AuthenticationMode
		{
			get { return _authenticationMode; }
			set { _authenticationMode = value; }
		}

		/// <summary>
		/// An exact, case-sensitive string comparison. With the default "DeviceSetting" mode it is
		/// false.
		/// </summary>
		public bool IsLocalAuthentication
		{
			get { return _authenticationMode == "LocalAuthentication"; }
		}

		/// <summary>
		/// Write-only. Its only effect is to choose what the two accounting getters return.
		/// </summary>
		public bool IsUseDeviceUserInformation 
		{
			set { _isUseDeviceUserInformation = value; }
		}

		public string AccountAdministrationCode
		{
			get { return _accountAdministrationCode; }
			set { _accountAdministrationCode = value; }
		}


		public string UserAccessLoginForAccounting
		{
			// When the flag is true, the value stored through this setter is ignored and the
			// device-user login is returned.
			get
			{
				if (_isUseDeviceUserInformation == false)
					return _userAccessLoginForAccounting;
				
				return _userAccessLogin;
			}
			set { _userAccessLoginForAccounting = value; }
		}

		public string UserAccessPasswordForAccounting
		{
			get
			{
				if (_isUseDeviceUserInformation == false)
					return _userAccessPasswordForAccounting;

				return _userAccessPassword;
			}
			set { _userAccessPasswordForAccounting = value; }
		}

		public Hashtable ToHashtable()
		{
			Hashtable results = new Hashtable();
			this.ToHashtable(results);
			return results;
		}

		/// <summary>
		/// Existing keys in the table are overwritten. Accounting credentials and the account
		/// administration code are not written. A null table throws NullReferenceException at the
		/// first indexer assignment.
		/// </summary>
		public Hashtable ToHashtable(Hashtable otherParams)
		{
		    otherParams[COMMAND_CENTER_LOGIN] = _commandCenterLogin;
		    otherParams[COMMAND_CENTER_PASSWORD] = _commandCenterPassword;
		    otherParams[DEVICE_USER_LOGIN] = _userAccessLogin;
		    otherParams[DEVICE_USER_PASSWORD] = _userAccessPassword;
		    otherParams[AUTHENTICATION_MODE] = _authenticationMode;
            return otherParams;
		}
		/// <summary>
		/// All fields are strings or a bool, so the memberwise copy shares nothing that can be
		/// changed in place.
		/// </summary>
		public LoginParams Clone()
		{
		    return (LoginParams)this.MemberwiseClone();
        }
	}
}
