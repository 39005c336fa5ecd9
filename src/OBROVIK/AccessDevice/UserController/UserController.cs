using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Extensions.Logging;

using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.ValueObjects;

using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.HyPASController;

using OBROVIK.AccessDevice.DeviceController.Utility;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.HyPASController.Types;
using OBROVIK.AccessDevice.UserController.BRAVALIAUserController;
using OBROVIK.AccessDevice.UserController.SNMP;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.Ioc;

using UserValue = OBROVIK.AccessDevice.UserController.ValueObjects.UserValue;
using ModelHandler = OBROVIK.AccessDevice.UserController.ModelHandling.ModelHandler;

#pragma warning disable 1591

namespace OBROVIK.AccessDevice.UserController
{
    /// <remarks/>
    public abstract class UserController : IUserController
    {
        private const string REQUIRE_KM_WSDL_VERSION = "1.1";
        /// <summary>
        /// The logger is resolved from the IoC container on first use, so the container must be
        /// configured before any method here logs.
        /// </summary>
        private static readonly Lazy<ILogger<UserController>> lazyLogger = IoC.Instance().GetLazy<ILogger<UserController>>();
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        private static ILogger<UserController> Log
        {
            get
            {
                return lazyLogger.Value;
            }
        }

        public const string AUTH_USER_UPDATED_EVENT_NAME = "AUTH_USER_UPDATED_EVENT_NAME";
        /// <summary>
        /// DG name.
        /// </summary>
        protected const string WC1_DG = "WC1";

        /// <summary>
        /// DeviceID to store with event
        /// </summary>
        protected string deviceID;

        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        /// <value>
        /// The device ID.
        /// </value>
        public string DeviceID
        {
            get
            {
                return deviceID;
            }
            set
            {
                deviceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the user model.
        /// </summary>
        /// <value>
        /// Конфигурация для пользователей
        /// </value>
        protected UserModel userModel;

        /// <summary>
        /// Current logged in user
        /// </summary>
        protected UserValue currentLoginUser;

        /// <summary>
        /// Parameters of adaptor
        /// </summary>
        protected AdaptorParams adaptorParams;

                    
        
        /// <summary>
        /// Контроллер устройства
        /// </summary>
        protected IDeviceController deviceController;

        /// <summary>
        /// Get list of users from device
        /// </summary>
        /// <returns>Return user list</returns>
        public abstract UserListValue GetUserList();

        /// <summary>
        /// Add users
        /// </summary>
        /// <param name="users">Users</param>
        public abstract System.Collections.Generic.List<UserOperationResult> AddUsers(UserValue[] users);

        /// <summary>
        /// Adds the or update user.
        /// </summary>
        /// <param name="users">The users.</param>
        /// <returns></returns>
        public abstract System.Collections.Generic.List<UserOperationResult> AddOrUpdateUser(UserValue[] users);

        /// <summary>
        /// Remove user
        /// </summary>
        /// <param name="login">User login</param>
        public abstract OperationStatusInfo RemoveUser(string login);

        /// <summary>
        /// Edit user
        /// </summary>
        /// <param name="user">Edited user</param>
        public abstract OperationStatusInfo EditUser(UserValue user);

        /// <remarks/>
        public abstract List<AccountValue> GetAccountCodes();

        /// <remarks/>
        public abstract void ClearUsers();

        /// <summary>
        /// Gets the user controller.
        /// </summary>
        /// <param name="deviceAdaptorParams">The adaptor params.</param>
        /// <returns>Return user controller</returns>
        /// <exception cref="System.ArgumentNullException">adminValue</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserControllerException">OperationStatusInfo.CannotCreateUserController</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserAuthenticationException">Will be thrown when admin password is wrong</exception>
        public static IUserController GetControllerForSimpleLogin(DeviceAdaptorParams deviceAdaptorParams)
        {
            // Simple-login controllers pass a null device id and skip the HyPAS, device-controller
            // and default-settings steps in the constructor.
            return GetController(deviceAdaptorParams, true, null);
        }

        /// <summary>
        /// Gets the user controller.
        /// </summary>
        /// <param name="deviceAdaptorParams">The adaptor params.</param>
        /// <returns>Return user controller</returns>
        /// <exception cref="System.ArgumentNullException">adminValue</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserControllerException">OperationStatusInfo.CannotCreateUserController</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserAuthenticationException">Will be thrown when admin password is wrong</exception>
        public static IUserController GetController(DeviceAdaptorParams deviceAdaptorParams, string deviceId)
        {
            return GetController(deviceAdaptorParams, false, deviceId);
        }

        /// <summary>
        /// Gets the user controller.
        /// </summary>
        /// <param name="deviceAdaptorParams">Параметры адаптора устройства</param>
        /// <param name="isSimpleLogin">Вход простым методом</param>
        /// <param name="deviceId">Идентификатор устройства</param>
        /// <returns>
        /// Возвращает контроллер пользователей
        /// </returns>
        /// <exception cref="ArgumentNullException">adminValue</exception>
        /// <exception cref="UserControllerException"> OperationStatusInfo.CannotCreateUserController</exception>
        /// <exception cref="UserAuthenticationException">Will be thrown when admin password is wrong</exception>
        private static IUserController GetController(DeviceAdaptorParams deviceAdaptorParams, bool isSimpleLogin, string deviceId)
        {

             //create adminValue from login and password
            UserValue adminValue = new UserValue(deviceAdaptorParams.LoginUserName, deviceAdaptorParams.LoginPassword);
            // The feature list and the controller both fall back to ModelName when there is no
            // BaseModelName.
            AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);

            adaptorParams.AdaptorSoapParams.SetFeatureList(deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName);

            return GetController(adminValue, adaptorParams, deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName, isSimpleLogin, deviceId);


        }

        /// <summary>
        /// Gets the user controller.
        /// </summary>
        /// <param name="adminValue">The admin value.</param>
        /// <param name="adaptorParams">The adaptor params.</param>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>
        /// Return user controller
        /// </returns>
        /// <exception cref="System.ArgumentNullException">adminValue</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserControllerException"> OperationStatusInfo.CannotCreateUserController</exception>
        /// <exception cref="OBROVIK.AccessDevice.UserController.Exceptions.UserAuthenticationException">Will be thrown when admin password is wrong</exception>
        private static IUserController GetController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, bool isSimpleLogin, string deviceId)
        {
            Log.LogDebug("UserController.GetController(): Started");
            // Null admin or adaptor parameters fail before anything is logged about the model or
            // login.
            if (adminValue == null)
            {
                throw new ArgumentNullException("adminValue");
            }

            if (adaptorParams == null)
            {
                throw new ArgumentNullException("adaptorParams");
            }

            //check values
            if (modelName == null || modelName.Equals(string.Empty))
            {
                throw new UserControllerException(OperationStatusInfo.CannotCreateUserController);
            }

            Log.LogInformation("UserController.GetController(): Model name = {0}, Login={1}", modelName, adminValue.UserLogin);
            //create user controller
            IUserController userController = null;

            //check if SOAP is usable
            bool isKmSoapVersionsOk = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.UserList);

            try
            {
                // SOAP is used only when it is enabled, useAlwaysSnmp is false and the device
                // passes the UserControlWSDL version check. In every other case the SNMP
                // controller is built.
                if ((adaptorParams.AdaptorSoapParams.IsUseSoap && !useAlwaysSnmp) && isKmSoapVersionsOk)
                {
                    Log.LogInformation("UserController.GetController(): AdaptorParams has BRAVALIA user controller");
                    userController = BRAVALIAUserController.BRAVALIAUserController.GetController(adminValue, adaptorParams, modelName, isSimpleLogin, deviceId);
                }
                else
                {
                    Log.LogInformation("UserController.GetController(): AdaptorParams has SNMP user controller");
                    userController = SNMP.SNMPUserController.GetController(adminValue, adaptorParams, modelName, isSimpleLogin, deviceId);
                }
            }
            catch (OBROVIK.AccessDevice.DeviceController.DeviceControllerAuthenticationException deviceControllerException)
            {
                // Authentication failures from either controller type reach the caller, so a wrong
                // admin password is reported rather than hidden.
                Log.LogError("UserController.GetController(): Exception caught: {0}", deviceControllerException);
                throw deviceControllerException;
            }
            catch (UserAuthenticationException userAuthEx)
            {
                Log.LogError("UserController.GetController()1: Exception caught: {0}", userAuthEx);
                throw userAuthEx;
            }
            catch (Exception ex)
            {
                // Any other exception is only logged. The method then returns null, so callers
                // must check the result.
                Log.LogError("UserController.GetController()2: Exception caught: {0}", ex);
            }
            finally
            {
                Log.LogDebug("UserController.GetController(): Finished");
            }

            return userController;
        }       

        /// <summary>
        /// When true, SNMP is chosen even for devices where SOAP would qualify.
        /// </summary>
        private static bool useAlwaysSnmp = false;

        /// <summary>
        /// Gets the additional device settings.
        /// </summary>
        /// <param name="model">The device user model</param>
        /// <param name="controller">The device controller</param>
        private static void GetAdditionalDeviceSettings(UserModel model, IDeviceController controller)
        {

            // The external address book mapper is set only when both vectors are present, neither
            // result is an ErrorResult, and both have the same count. Otherwise AddressBookMapper
            // keeps its current value.
            RequestResult extAddressTypes = controller.GetProperty(10321) as RequestResult;
            RequestResult extAddressTypesNames = controller.GetProperty(10322) as RequestResult;

            //FLOW ID:0284 
            {
                if (!(extAddressTypes is ErrorResult) && !(extAddressTypesNames is ErrorResult)
                    && extAddressTypes != null && extAddressTypesNames != null
                    && extAddressTypes.VectorValue != null && extAddressTypesNames.VectorValue != null
                    && extAddressTypes.VectorValue.Count == extAddressTypesNames.VectorValue.Count)
                {
                    model.AddressBookMapper = new ExternalAddressBookMapper(extAddressTypes.VectorValue, extAddressTypesNames.VectorValue);
                }
            }

            RequestResult isCF = controller.GetProperty(5066) as RequestResult;
            RequestResult isRW = controller.GetProperty(5160) as RequestResult;
            // Assumed true unless both values can be read. Then it is true only if neither equals
            // "On" (case-sensitive). Example: "On" and "Off" give false, "Off" and "Off" give
            // true.
            model.IsRemovableMemorySupported = true;
            if (isCF != null && isCF.getValue() != null && isRW != null && isRW.getValue() != null)
            {
                model.IsRemovableMemorySupported = (!((isCF.getValue()).Equals(ON)) && !((isRW.getValue()).Equals(ON)));
            }


            // DefaultScreen uses the same property id as GetDefaultScreenForSendFax, and
            // DefaultOperation the same id as GetDefaultScreen. A missing value leaves the model
            // field unchanged, and a non-string value sets it to null.
            RequestResult defScreen = controller.GetProperty(5139) as RequestResult;
            if (defScreen != null && defScreen.getValue() != null)
            {
                model.DefaultScreen = defScreen.getValue() as string;
            }

            RequestResult defOper = controller.GetProperty(5087) as RequestResult;
            if (defOper != null && defOper.getValue() != null)
            {
                model.DefaultOperation = defOper.getValue() as string;
            }
        }

        private const string ON = "On";

        /// <summary>
        /// Gets Activated applications
        /// </summary>
        /// <param name="hyPasController">HyPAss controller</param>
        /// <returns>Collection of activated applications</returns>
        private static List<ActivatedApplication> GetActivatedApplications(IHyPASController hyPasController)
        {
            // Returns null, never an empty list, when reading applications fails or nothing
            // qualifies. Apps in either the activated or the trial state count as activated.
            List<ActivatedApplication> activatedApplications = new List<ActivatedApplication>();

            int activatedAppCount = 0;
            List<ApplicationValue> applications;
            try
            {
                applications = hyPasController.GetApplications();
            }
            catch (Exception ex)
            {
                Log.LogError("UserController.GetActivatedApplications(): Exception caught: {0}", ex);
                return null;
            }


            foreach (ApplicationValue application in applications)
            {
                if ((application.ApplicationState == ApplicationValue.EState.eActivated)
                    || (application.ApplicationState == ApplicationValue.EState.eTrialMode))
                {
                    activatedAppCount++;
                    activatedApplications.Add(new ActivatedApplication(application.ApplicationName, application.ApplicationID));
                }
            }

            // activatedAppCount always equals the list count, so this is the empty-list case.
            if (activatedAppCount < 1)
            {
                return null;
            }

            return activatedApplications;
        }

        /// <summary>
        /// Проверяет модель устройства  на поддержку работы с пользователями
        /// </summary>
        /// <param name="modelName">Имя модели</param>
        /// <returns>
        /// Результат поиска конфигурации устройства
        /// </returns>
        public static bool CheckSupportedModel(string modelName)
        {
            return ModelHandler.GetModelHandler().GetUserModelGroupHandler().CheckModel(modelName);
        }

        /// <summary>
        /// Gets the device user model.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>Return user model</returns>
        public static UserModel GetDeviceUserModel(string modelName)
        {
            Log.LogDebug("UserController.GetDeviceUserModel(): Load model handler");
            //create PageProccessorHandler
            ModelHandler modelHandler = ModelHandler.GetModelHandler();

            Log.LogDebug("UserController.GetDeviceUserModel(): Gets user model");
            //create device user model
            return modelHandler.GetUserModelGroupHandler().GetUserModel(modelName);
        }

        /// <summary>
        /// Order matters: the user model is loaded first, and the constructor throws
        /// UsupportedDeviceModelException if it is missing. Simple-login controllers return before
        /// any device connection is made.
        /// </summary>
        protected UserController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, bool isSimpleLoginController, string deviceId)
        {
            DeviceID = deviceId;

            Log.LogDebug("UserController.UserController(): Started");
            this.adaptorParams = adaptorParams;
            this.currentLoginUser = adminValue;

            Log.LogDebug("UserController.UserController(): Load model handler");
            this.userModel = GetDeviceUserModel(modelName);

            if (userModel == null)
            {
                Log.LogWarning("UserController.UserController(): User model is null. Device does not support users");
                throw new UsupportedDeviceModelException(OperationStatusInfo.OperationIsNotSupported);
            }

            // After this early return, AllApplications and the model's default settings are left
            // unset, and deviceController is not assigned.
            if (isSimpleLoginController)
            {
                return;
            }

            //create HyPASS controller
            HyPASController.Types.UserValue user = new HyPASController.Types.UserValue(adminValue.UserLogin, adminValue.UserPassword);
            // HyPAS gets DeepClone() of the parameters, not the instance kept in
            // this.adaptorParams.
            HyPASController.IHyPASController hyPass = HyPASBaseController.GetController(modelName, user, adaptorParams.DeepClone(), 2, 60, false, Log);

            //get Activated applications
            userModel.AllApplications = GetActivatedApplications(hyPass);

            //create device controller
            deviceController = DeviceController.DeviceController.GetController(modelName, adaptorParams);

            //Get default settings
            GetAdditionalDeviceSettings(userModel, deviceController);

            Log.LogDebug("UserController.UserController(): Finished");
        }

        public virtual UserModel GetUserModel()
        {
            return userModel;
        }

        /// <summary>
        /// Base defaults for controllers without these features. Lists come back null, not empty,
        /// and simple-login operations do nothing.
        /// </summary>
        public virtual List<string> AllLanguages
        {
            get
            {
                return null;
            }
        }

        public virtual List<string> AllOperations
        {
            get
            {
                return null;
            }
        }

        public virtual bool IsIdCardActivated
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsFaxBoardInstalled
        {
            get
            {
                return false;
            }
        }

        public virtual bool SupportHardDisk
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsExtAddressBook
        {
            get
            {
                return false;
            }
        }

        public virtual int GetSimpleLoginsCount()
        {
            return 0;
        }

        public virtual List<SimpleLoginValue> GetSimpleLoginList(UserControllerResultDelegate callback)
        {
            return null;
        }

        public virtual void CancelCurrentOperation()
        {
        }

        public virtual void ClearSimpleLogins()
        {
            return;
        }

        public virtual void AddSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
            return;
        }

        public virtual void EditSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
            return;
        }

        public virtual void RemoveSingleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback)
        {
            return;
        }


        /// <summary>
        /// These read this instance's deviceController, which only the non-simple-login constructor
        /// assigns, so they need a non-simple-login instance.
        /// </summary>
        public string GetDefaultLanguage()
        {
            return deviceController.GetStringProperty(5035);
        }

        public string GetDefaultScreen()
        {
            return deviceController.GetStringProperty(5087);
        }

        public string GetDefaultScreenForFavAppl()
        {
            return deviceController.GetStringProperty(5151);
        }

        public string GetDefaultScreenForSendFax()
        {
            return deviceController.GetStringProperty(5139);
        }
    }
}
