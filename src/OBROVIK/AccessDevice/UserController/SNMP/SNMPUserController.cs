/*
 * Manages device user accounts over SNMP: listing, adding, editing, removing and clearing users,
 * and reading account codes. Each user operation follows the same sequence: check that the user
 * table is not already unlocked, unlock it with the admin credentials, do the work through
 * operator objects bound to an SNMP target, then lock the table again. The list operator built in
 * the constructor is kept for the controller's lifetime and supplies counts, indexes and logins to
 * every later call. Most failures come back as OperationStatusInfo values, while a busy table or
 * failed authentication can surface as an exception.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.AccessDevice.UserController.ModelHandling;
using OBROVIK.AccessDevice.UserController.SNMP.Operators;
using OBROVIK.AccessDevice.UserController.ValueObjects;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.AccessDevice.UserController.SNMP
{
    public class SNMPUserController : UserController
    {
        /// <summary>
        /// Resolved from the IoC container on first use and, being static, shared by every instance
        /// of the controller.
        /// </summary>
        private static readonly Lazy<ILogger<SNMPUserController>> lazyLogger = IoC.Instance().GetLazy<ILogger<SNMPUserController>>();
        private static ILogger<SNMPUserController> Log => lazyLogger.Value;
        
        /// <summary>
        /// The constructor is private, so this is how code in the assembly obtains a controller;
        /// device communication happens during construction, and it can throw on authentication
        /// failure.
        /// </summary>
        internal static SNMPUserController GetController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, bool isSimpleLogin, string deviceId)
        {
            return new SNMPUserController(adminValue, adaptorParams, modelName, isSimpleLogin, deviceId);
        }

        /// <summary>
        /// Issues the lock, unlock and status calls for both the user table and the accounting
        /// table.
        /// </summary>
        private UserSecurityOp _securityOperator;
        /// <summary>
        /// MIB dictionary from the model handler, passed to every operator created in this class.
        /// </summary>
        private Dictionary<string, string> _mibDictionary;
        /// <summary>
        /// Built only after a successful unlock in the constructor and reused by every later call
        /// for counts, slot indexes, logins and the inner index.
        /// </summary>
        private UserListOp _userListOperator;
        /// <summary>
        /// SNMP adaptor parameters as a Hashtable; each InitOperator call passes them to the
        /// adaptor factory to get that operator's target.
        /// </summary>
        private Hashtable _parameters;
        /// <summary>
        /// Runs the full session check once: it creates the security operator, checks the table is
        /// not busy, unlocks it, builds and indexes the user list operator and reads the device's
        /// user limit. A wrong login throws UserAuthenticationException, so no controller is
        /// produced.
        /// </summary>
        private SNMPUserController(UserValue adminValue, AdaptorParams adaptorParams, string modelName, bool isSimpleLogin, string deviceId)
            : base(adminValue, adaptorParams, modelName, isSimpleLogin, deviceId)
        {
            Log.LogDebug("SNMPUserController.SNMPUserController(): Started");
            // With simple login the constructor stops right after the base call, so _parameters,
            // _mibDictionary and both operators stay null, and every method below that reads them
            // needs a controller created without this flag.
            if (isSimpleLogin)
            {
                return;
            }

            _parameters = adaptorParams.AdaptorSnmpParams.ToHashtable();
            Log.LogInformation("SNMPUserController.SNMPUserController(): Loaded snmp parameters: {0}", _parameters);

            ModelHandler modelHandler = ModelHandler.GetModelHandler();
            Log.LogInformation("SNMPUserController.SNMPUserController(): Model handler loaded");

            _mibDictionary = modelHandler.GetMibDictionary();
            Log.LogInformation("SNMPUserController.SNMPUserController(): Mib dictionary loaded");

            _securityOperator = new UserSecurityOp(adminValue, _mibDictionary);
            Log.LogInformation("SNMPUserController.SNMPUserController(): Security operator created");

            // The operator receives its SNMP target here, before its first device call in the busy
            // check below.
            InitOperator(_securityOperator, _parameters);
            Log.LogInformation("SNMPUserController.SNMPUserController(): Security operator initialized");

            // Throws UserListSystemIsBusy if the table already reports unlocked; this must run
            // before UnlockSecurity, because after this controller's own unlock the same status
            // would always read as unlocked.
            IsUsersAlreadyUsing();

            //Try to unlock user's table with login and password
            UnlockSecurity();
            Log.LogInformation("SNMPUserController.SNMPUserController(): Try to unlock user's table");

            if (IsSecurityUnlocked()) // Means that login and password is correct
            {
                try
                {
                    Log.LogDebug("SNMPUserController.SNMPUserController(): Try to create cache of users...");
                    _userListOperator = new UserListOp(userModel, _mibDictionary);
                    InitOperator(_userListOperator, _parameters);

                    // Indexing is prepared once here; later methods call ReinitializeUserIndex in
                    // their finally blocks after each change.
                    _userListOperator.InitIndexing();
                    Log.LogInformation("SNMPUserController.SNMPUserController(): Indexing prepared");

                    Log.LogDebug("SNMPUserController.SNMPUserController(): Try to get max user count");
                    try
                    {
                        // Any failure reading the limit is swallowed and a negative reply such as
                        // -1 is ignored, so userModel.MaxUsers keeps its existing value; a reply
                        // of 10, for example, sets MaxUsers to 10.
                        int maxUsers = _userListOperator.GetMaximunAllowedUsers();
                        if (maxUsers > -1)
                        {
                            userModel.MaxUsers = maxUsers;
                        }
                    }
                    catch
                    {
                    }
                    Log.LogInformation("SNMPUserController.SNMPUserController(): Unlocked successfully. Lock user's table.");
                }
                finally
                {
                    // The table is locked again once the cache is built, or when building it
                    // fails, so the controller never leaves the table held between calls.
                    LockSecurity();
                }
            }
            else
            {
                Log.LogWarning("SNMPUserController.SNMPUserController(): Cannot unlock user's table. Authentication failed");
                // The unlock did not take, so the table was never opened and this path makes no
                // LockSecurity call.
                throw new UserAuthenticationException(OperationStatusInfo.AuthenticationError);
            }

            Log.LogDebug("SNMPUserController.SNMPUserController(): Finished");
        }
        /// <summary>
        /// Reads every slot from 1 to the device's user count and builds the list, marking which
        /// entries count as default admin. The busy check sits before the try, so a busy table
        /// throws without being locked, while every other exit locks it in the finally block.
        /// </summary>
        public override UserListValue GetUserList()
        {
            Log.LogDebug("SNMPUserController.GetUserList(): Started");

            UserListValue usersList = new UserListValue();

            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    int userCount = _userListOperator.GetUsersCount();
                    for (int i = 1; i <= userCount; i++)
                    {
                        UserValueFull user = _userListOperator.GetUserValue(i);
                        // Default-admin marking depends on the model type: WC1_DG marks slot 20,
                        // WC2 marks the last slot, and other models mark slot 1 unless the model
                        // allows deleting the default admin. For example, a WC2 device with 8
                        // users marks slot 8.
                        if (user != null)
                        {
                            //Check is user an admin
                            if (userModel.ModelType.Equals(WC1_DG))
                            {
                                if (i == 20)
                                {
                                    user.IsDefaultAdmin = true;
                                }
                            }
                            else if (userModel.ModelType.Equals("WC2"))
                            {
                                // The last slot is compared against a fresh GetUsersCount result
                                // on each pass, not against the userCount read before the loop.
                                if (i == _userListOperator.GetUsersCount())
                                {
                                    user.IsDefaultAdmin = true;
                                }
                            }
                            else if (i == 1 && !userModel.IsDeleteDefaultAdmin)
                            {
                                user.IsDefaultAdmin = true;
                            }
                            // The logged-in account is also flagged, whatever slot it occupies.
                            if (user.UserLogin.Equals(currentLoginUser.UserLogin))
                            {
                                user.IsDefaultAdmin = true;
                            }

                            // Slots with a null or empty login are dropped, so the list can be
                            // shorter than userCount.
                            if (!String.IsNullOrEmpty(user.UserLogin))
                            {
                                usersList.AddUser(user);
                            }
                        }
                    }
                }
            }
            finally
            {
                LockSecurity();
            }

            return usersList;
        }

        /// <summary>
        /// Adds one user while the table is unlocked: it checks the limit, creates the account,
        /// confirms the count grew, resolves the new slot index and writes the remaining
        /// properties, removing the account again if that write fails. Known failures return as
        /// OperationStatusInfo values; the busy exception and any non-UserOperatorException errors
        /// propagate to the caller.
        /// </summary>
        private OperationStatusInfo AddUser(UserValue user)
        {
            Log.LogDebug("SNMPUserController.AddUser(): Started");
            Log.LogInformation("SNMPUserController.AddUser(): UserValue to add: {0}", user);

            // Start time for the "Point" log lines, which trace how long each stage of the add
            // takes.
            DateTime dt1 = DateTime.Now;
            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    try
                    {
                        //Check is maximum users exceeded
                        Log.LogDebug("SNMPUserController.AddUser(): Check is maximum users exceeded...");
                        int currentUserCount;
                        // WC1_DG uses GetRealUserCountWC1 for both the before and after counts,
                        // and other models use GetUsersCount, so the two counts compared below
                        // always come from the same call.
                        if (userModel.ModelType.Equals(WC1_DG))
                        {
                            currentUserCount = _userListOperator.GetRealUserCountWC1();
                        }
                        else
                        {
                            currentUserCount = _userListOperator.GetUsersCount();
                        }
                        // Only an exact match blocks the add. With MaxUsers 10 and 10 users on the
                        // device it returns MaxUsersOnDevice, and the finally block still
                        // reindexes and locks.
                        if (currentUserCount == userModel.MaxUsers)
                        {
                            Log.LogWarning("SNMPUserController.AddUser(): Cannot add '{0}' user. Maximum number of users is exceeded.", user.UserLogin);
                            return OperationStatusInfo.MaxUsersOnDevice;
                        }

                        // The ticks elapsed since dt1 are wrapped in a DateTime so their Second
                        // and Millisecond parts can be logged; for example, 1.25 s elapsed logs as
                        // 1:250.
                        DateTime dt6 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                        Log.LogInformation("SNMPUserController.AddUser(): Point #1: {0}:{1}", dt6.Second, dt6.Millisecond);

                        //Add user to device
                        Log.LogDebug("SNMPUserController.AddUser(): Try to add user...");
                        int userIndex = _userListOperator.AddUser(user);

                        dt6 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                        Log.LogInformation("SNMPUserController.AddUser(): Point #2: {0}:{1}", dt6.Second, dt6.Millisecond);

                        Log.LogDebug("SNMPUserController.AddUser(): Check is user successfully added to device...");
                        int realCount;
                        if (userModel.ModelType.Equals(WC1_DG))
                        {
                            realCount = _userListOperator.GetRealUserCountWC1();
                        }
                        else
                        {
                            realCount = _userListOperator.GetUsersCount();
                        }
                        // An unchanged count means the add did not take effect. If a user with
                        // this login is found on the device, the result is UserAlreadyExists;
                        // otherwise it is DeviceCommunicationError. For example, 5 users before
                        // and 5 after, with the login present, gives UserAlreadyExists.
                        if (currentUserCount == realCount)
                        {
                            Log.LogInformation("SNMPUserController.AddUser(): User with login '{0}' already exists on the device", user.UserLogin);

                            if (_userListOperator.CheckIfUserExsistsOnDevice(user))
                            {
                                return OperationStatusInfo.UserAlreadyExists;
                            }

                            return OperationStatusInfo.DeviceCommunicationError;
                        }

                        dt6 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                        Log.LogInformation("SNMPUserController.AddUser(): Point #3: {0}:{1}", dt6.Second, dt6.Millisecond);

                        // For WC1_DG, WC2 and WC3 the index returned by AddUser is replaced by a
                        // lookup by login; any other model type keeps AddUser's index.
                        if (userModel.ModelType.Equals(WC1_DG))
                        {
                            userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                        }
                        else if (userModel.ModelType.Equals("WC2"))
                        {
                            userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                        }
                        else if (userModel.ModelType.Equals("WC3"))
                        {
                            userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                        }

                        Log.LogInformation("SNMPUserController.AddUser(): userListOperator.GetUserIndex({0}) = {1}", user.UserLogin, userIndex);
                        // Indexes above 100 are passed through RecalculateUserIndex, and a final
                        // value below 1 is treated as a failed add by the check below.
                        if (userIndex > 100)
                        {
                            userIndex = _userListOperator.RecalculateUserIndex(userIndex);
                        }
                        Log.LogInformation("SNMPUserController.AddUser(): nextUserId Real = {0}", userIndex);

                        dt6 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                        Log.LogInformation("SNMPUserController.AddUser(): Point #4: {0}:{1}", dt6.Second, dt6.Millisecond);

                        if (userIndex < 1)
                        {
                            Log.LogInformation("SNMPUserController.AddUser(): '{0}' user wasn't added to device", user.UserLogin);
                            return OperationStatusInfo.DeviceCommunicationError;
                        }
                        Log.LogInformation("SNMPUserController.AddUser(): '{0}' user successfully added to device, set other properties...", user.UserLogin);

                        try
                        {
                            Log.LogDebug("SNMPUserController.AddUser(): Create and init edit operator...");
                            UserEditOp userEditOperator = new UserEditOp(_mibDictionary, userModel);
                            InitOperator(userEditOperator, _parameters);

                            dt6 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                            Log.LogInformation("SNMPUserController.AddUser(): Point #5: {0}:{1}", dt6.Second, dt6.Millisecond);

                            //Set other user properties to user
                            Log.LogDebug("SNMPUserController.AddUser(): Try to set other properties to user...");
                            // This sets the flag on the caller's own UserValue, so the object
                            // passed in stays modified after the call.
                            user.IsChangePassword = true;
                            // Writes the remaining properties into the slot resolved above; a
                            // UserOperatorException here triggers the rollback below.
                            userEditOperator.EditUser(user, userIndex);
                            Log.LogInformation("SNMPUserController.AddUser(): '{0}' user was successfully added", user.UserLogin);
                        }
                        catch (UserOperatorException exEdit) 
                        {
                            Log.LogError("SNMPUserController.AddUser(): UserOperatorException caught:", exEdit);

                            //If cannot edit user - remove user from device (rollback)
                            Log.LogDebug("SNMPUserController.AddUser(): Get users list...");

                            // The slot is looked up again by login, and any index above -1 leads
                            // to a removal attempt using the list operator's CurrentInnerIndex as
                            // it stands after this lookup.
                            userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                            if (userIndex > -1)
                            {
                                Log.LogDebug("SNMPUserController.AddUser(): Try to rollback added user, because error was occured...");
                                try
                                {
                                    Log.LogDebug("SNMPUserController.AddUser(): Create and init remove operator...");
                                    UserRemoveOp userRemoveOperator = new UserRemoveOp(_mibDictionary, userModel);
                                    InitOperator(userRemoveOperator, _parameters);

                                    Log.LogDebug("SNMPUserController.AddUser(): Try to remove added user...");

                                    userRemoveOperator.RemoveUser(user.UserLogin, userIndex, _userListOperator.CurrentInnerIndex);
                                    Log.LogInformation("SNMPUserController.AddUser(): Add operation was roll backed");
                                }
                                catch (UserOperatorException exRemove)
                                {
                                    Log.LogError("SNMPUserController.AddUser(): Cannot perform add operation. Unexpected error was occurred:", exRemove);
                                    // When the rollback itself fails, the add is reported as
                                    // DeviceCommunicationError instead of the edit's own error.
                                    return OperationStatusInfo.DeviceCommunicationError;
                                }
                            }

                            // After a successful rollback, or when the login was not found, the
                            // caller receives the error from the failed edit.
                            return exEdit.Error;
                        }
                    }
                    catch (UserOperatorException ex)
                    {
                        Log.LogError("SNMPUserController.AddUser(): Cannot add user. Unexpected error was occurred:", ex);
                        return ex.Error;
                    }
                    // Reached only when every step above succeeded, since each failure path
                    // returns earlier.
                    DateTime dt7 = new DateTime(DateTime.Now.Ticks - dt1.Ticks);
                    Log.LogInformation("SNMPUserController.AddUser(): Point #6: {0}:{1}", dt7.Second, dt7.Millisecond);
                }
                else
                {
                    Log.LogWarning("SNMPUserController.AddUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method");
                    return OperationStatusInfo.AuthenticationError;
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the index is
                // reset and the table locked after each attempt; the busy check is outside the
                // try, so a busy table is left as it was found.
                _userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }

            return OperationStatusInfo.Success;
        }

        /// <summary>
        /// Adds each user in order and returns one result per input, in the same order; a failure
        /// on one user does not stop the others.
        /// </summary>
        public override List<UserOperationResult> AddUsers(UserValue[] users)
        {
            List<UserOperationResult> results = new List<UserOperationResult>();

            foreach (var user in users)
            {
                // Starts as a success and is overwritten from AddUser's status, so Result is true
                // only when AddUser returned Success.
                UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.Success, user.UserLogin, false);

                try
                {
                    result.Reason = AddUser(user);
                    result.Result = result.Reason == OperationStatusInfo.Success;
                }
                catch (Exception ex)
                {
                    OperationStatusInfo res;
                    // Exceptions escaping AddUser are mapped by parsing the exception message as
                    // an OperationStatusInfo name; a message that does not parse gives
                    // DeviceCommunicationError.
                    bool parseOp = Enum.TryParse(ex.Message, out res);
                    result.Reason = parseOp ? res : OperationStatusInfo.DeviceCommunicationError;
                    result.Result = false;
                }

                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Creates each user, or updates it when it already exists, and returns the results; the
        /// logged-in account's own update is held back and done last. A device limited to one user
        /// takes a separate path that only edits the logged-in account.
        /// </summary>
        public override List<UserOperationResult> AddOrUpdateUser(UserValue[] users)
        {
            List<UserOperationResult> results = new List<UserOperationResult>();
            UserValue currentUser = null;
            // On a one-user device only users[0] is applied, as an edit of the logged-in account;
            // this branch reads users[0] directly, so an empty array throws
            // IndexOutOfRangeException here.
            if (userModel.MaxUsers == 1)
            {
                Log.LogInformation("SNMPUserController.SetUsers(): userModel.MaxUsers = 1");
                currentUser = users[0];
                // currentUser is the same object as users[0], so these assignments change the
                // caller's array entry. The requested login moves to UserNewLogin and UserLogin
                // becomes the logged-in login, so the edit below finds the existing account and
                // renames it; for example, requesting "ops" while logged in as "admin" gives
                // UserLogin "admin" and UserNewLogin "ops".
                if (!currentLoginUser.UserLogin.Equals(users[0].UserLogin))
                {
                    currentUser.UserNewLogin = users[0].UserLogin; // cloud site set default login "admin" for first setting legacy AP
                    currentUser.UserLogin = currentLoginUser.UserLogin; // cloud site set default login "admin" for first setting legacy AP
                }
                currentUser.UserAuthority = 1;

                // Every user after the first is reported as MaxUsersOnDevice without any device
                // call.
                for (var i = 1; i < users.Length; i++)
                {
                    Log.LogInformation("SNMPUserController.SetUsers(): user skipped = {0} as max number of users on device (1) is reached", users[i].UserLogin);
                    UserOperationResult result = new UserOperationResult(false, OperationStatusInfo.MaxUsersOnDevice, users[i].UserLogin, false);
                    results.Add(result);
                }
            }
            else
            {
                foreach (var user in users)
                {
                    // Every path through this iteration ends in the finally block below, which
                    // adds this result, including the continue after a successful add.
                    UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.Success, user.UserLogin, false);

                    try
                    {
                        // add user
                        OperationStatusInfo addStatus = AddUser(user);
                        // AddUser returns its known failures, so they are thrown here to reach
                        // the update and failure paths below.
                        if (addStatus != OperationStatusInfo.Success)
                        {
                            throw new UserControllerException(addStatus);
                        }
                        continue;
                    }
                    catch (UserControllerException uex)
                    {
                        bool isUpdateUser = false;
                        // UserAlreadyExists leads straight to an update; MaxUsersOnDevice leads to
                        // an update only if the user is already on the device; any other error is
                        // recorded as a failure.
                        if (uex.Error == OperationStatusInfo.UserAlreadyExists)
                        {
                            result.IsUpdateUser = isUpdateUser = true;
                        }
                        else if (uex.Error == OperationStatusInfo.MaxUsersOnDevice)
                        {
                            // The existence check needs its own busy check, unlock and lock
                            // because AddUser has already locked the table again; any exception
                            // here, including a busy table, records the original MaxUsersOnDevice
                            // error.
                            try
                            {
                                IsUsersAlreadyUsing();
                                UnlockSecurity();
                                if (IsSecurityUnlocked())
                                {
                                    isUpdateUser = _userListOperator.CheckIfUserExsistsOnDevice(user);
                                    result.IsUpdateUser = isUpdateUser;
                                }
                            }
                            catch
                            {
                                result.Reason = uex.Error;
                                result.Result = false;
                                continue;
                            }
                            finally
                            {
                                // LockSecurity runs even when the busy check threw, and its own
                                // failure is swallowed so it cannot replace the result being
                                // recorded.
                                try
                                {
                                    LockSecurity();
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            result.Reason = uex.Error;
                            result.Result = false;
                            continue;
                        }

                        if (!isUpdateUser)
                        {
                            result.Reason = uex.Error;
                            result.Result = false;
                            continue;
                        }

                        // Update Current user last
                        if (user.UserLogin.Equals(currentLoginUser.UserLogin))
                        {
                            // The logged-in account is only remembered here. The finally block
                            // still adds this iteration's result as a success, and the deferred
                            // edit below adds a second entry for the same login.
                            currentUser = user;
                            currentUser.UserAuthority = 1;
                            continue;
                        }

                        // update user
                        try
                        {
                            // EditUser does its own busy check, unlock and lock; if the table is
                            // busy, that exception is caught below as a UserControllerException.
                            result.Reason = EditUser(user);
                            result.Result = result.Reason == OperationStatusInfo.Success;
                        }
                        catch (UserControllerException uexe)
                        {
                            result.Reason = uexe.Error;
                            result.Result = false;
                            continue;
                        }
                        catch (Exception)
                        {
                            result.Reason = OperationStatusInfo.DeviceCommunicationError;
                            result.Result = false;
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        // Only non-UserControllerException errors from the AddUser call reach this
                        // handler; exceptions raised inside the handler above are caught by its
                        // own nested try blocks.
                        result.Reason = OperationStatusInfo.DeviceCommunicationError;
                        result.Result = false;
                        continue;
                    }

                    finally
                    {
                        results.Add(result);
                    }
                }
            }

            // Update Current user last
            if (currentUser != null)
            {
                // The logged-in account is edited after all other users, so the other edits run
                // while its record is unchanged; on the one-user path this is the only device
                // write.
                UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.Success, currentUser.UserLogin, true);
                try
                {
                    result.Reason = EditUser(currentUser);
                    result.Result = result.Reason == OperationStatusInfo.Success;
                }
                catch (UserControllerException uexe)
                {
                    result.Reason = uexe.Error;
                    result.Result = false;
                }
                catch (Exception)
                {
                    result.Reason = OperationStatusInfo.DeviceCommunicationError;
                    result.Result = false;
                }

                results.Add(result);
            }

            return results;
        }


        /// <summary>
        /// Removes one user by login while the table is unlocked; every failure after the busy
        /// check comes back as a status value, and the finally block resets the index and locks the
        /// table.
        /// </summary>
        public override OperationStatusInfo RemoveUser(string login)
        {
            Log.LogDebug("SNMPUserController.RemoveUser(): Started");
            Log.LogInformation("SNMPUserController.RemoveUser(): UserValue to remove:", login);

            // The logged-in account can never be removed, and this check runs before any device
            // call; a null login throws NullReferenceException here, outside the try.
            if (login.Equals(currentLoginUser.UserLogin))
            {
                return OperationStatusInfo.CannotRemoveCurrentLoginUser;
            }

            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    //Find user index on device
                    Log.LogDebug("SNMPUserController.RemoveUser(): Get user index...");
                    // Any index below 1 is treated as not found, and the finally block still runs
                    // on this return.
                    int userIndex = _userListOperator.GetUserIndex(login);
                    if (userIndex < 1)
                    {
                        Log.LogDebug("Cannot remove user {0}. Cannot find user on the device.", login);
                        return OperationStatusInfo.CannotFindUser;
                    }
                    Log.LogInformation("SNMPUserController.RemoveUser(): User index = {0}", userIndex);

                    UserRemoveOp userRemoveOperator = new UserRemoveOp(_mibDictionary, userModel);
                    Log.LogInformation("SNMPUserController.RemoveUser(): Operator is created");

                    InitOperator(userRemoveOperator, _parameters);
                    Log.LogInformation("SNMPUserController.RemoveUser(): Operator initialed");

                    Log.LogDebug("SNMPUserController.RemoveUser(): Try to remove user...");
                    // CurrentInnerIndex is read after GetUserIndex above, so the removal uses the
                    // value left by that lookup.
                    userRemoveOperator.RemoveUser(login, userIndex, _userListOperator.CurrentInnerIndex);

                    Log.LogInformation("SNMPUserController.RemoveUser(): User successfully removed");
                }
                else
                {
                    Log.LogWarning("SNMPUserController.RemoveUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    return OperationStatusInfo.AuthenticationError;
                }
            }
            catch (Exception ex)
            {
                // Any failure after the in-use check is turned into
                // DeviceCommunicationError here instead of being thrown.
                Log.LogError("RemoveUser ex: {0}", ex);
                return OperationStatusInfo.DeviceCommunicationError;
            }
            finally
            {
                _userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }

            return OperationStatusInfo.Success;
        }
        /// <summary>
        /// Updates an existing user found by its current login, optionally renaming it to
        /// UserNewLogin, and writes the previous record back if the write fails. Errors after the
        /// busy check come back as status values.
        /// </summary>
        public override OperationStatusInfo EditUser(UserValue user)
        {
            Log.LogDebug("SNMPUserController.EditUser(): Started");
            Log.LogInformation("SNMPUserController.EditUser(): UserValue to edit:", user);

            if (user.UserLogin.Equals(currentLoginUser.UserLogin))
            {
                UserValue clone = (UserValue)user.Clone();
            }

            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    try
                    {
                        //Check is user exists on device
                        Log.LogDebug("SNMPUserController.EditUser(): Get user index...");
                        // Any index below 1 means the login is not on the device, so nothing is
                        // written.
                        int userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                        Log.LogInformation("SNMPUserController.EditUser(): Physical index = {0}", userIndex);
                        
                        if (userIndex < 1)
                        {
                            Log.LogWarning("SNMPUserController.EditUser(): User index not found. Cannot find user on the device.");
                            return OperationStatusInfo.CannotFindUser;
                        }

                        Log.LogDebug("SNMPUserController.EditUser(): Check is user already exists on the device...");
                        // The rename target is checked first, so renaming onto a login already in
                        // use returns UserAlreadyExists before any write.
                        if (user.UserNewLogin != null)
                        {
                            if (_userListOperator.IsUserExists(user.UserNewLogin))
                            {
                                String logToExeptionMessage = String.IsNullOrEmpty(user.UserNewLogin) ? user.UserLogin : user.UserNewLogin;
                                Log.LogInformation("SNMPUserController.EditUser(): User with login '{0}' already exists on the device.", logToExeptionMessage);
                                return OperationStatusInfo.UserAlreadyExists;
                            }
                        }

                        Log.LogDebug("SNMPUserController.EditUser(): Clone original user...");

                        // Copy of the device's current record for this slot, kept so it can be
                        // restored if the edit fails.
                        UserValue originalUser = (UserValue)_userListOperator.GetUser(userIndex).Clone();

                        Log.LogDebug("SNMPUserController.EditUser(): Create edit operator...");
                        UserEditOp userEditOperator = new UserEditOp(_mibDictionary, userModel);

                        Log.LogDebug("SNMPUserController.EditUser(): Init edit operator...");
                        InitOperator(userEditOperator, _parameters);

                        try
                        {
                            Log.LogDebug("SNMPUserController.EditUser(): Try to edit user...");
                            userEditOperator.EditUser(user, userIndex);

                            // After a successful rename the caller's object is updated in place:
                            // UserLogin takes the new login and UserNewLogin is cleared, so a
                            // caller reusing the object looks up the account by its new name.
                            if (user.UserNewLogin != null && !"".Equals(user.UserNewLogin))
                            {
                                user.UserLogin = user.UserNewLogin;
                                user.UserNewLogin = null;
                            }

                            Log.LogInformation("SNMPUserController.EditUser(): User successfully edited");
                        }
                        catch (UserOperatorException exEdit)
                        {
                            try
                            {
                                Log.LogError("SNMPUserController.EditUser(): UserOperatorException caught:", exEdit);

                                Log.LogDebug("SNMPUserController.EditUser(): Get user index...");
                                // The rollback looks the slot up again by the login still on the
                                // object, because the rename above only happens after a successful
                                // write; only -1 counts as not found here.
                                userIndex = _userListOperator.GetUserIndex(user.UserLogin);
                                if (userIndex == -1)
                                {
                                    return OperationStatusInfo.CannotFindUser;
                                }

                                Log.LogInformation("SNMPUserController.EditUser(): User index = {0}", userIndex);

                                //Rollback user value
                                Log.LogDebug("SNMPUserController.EditUser(): Try to rollback to device original user value.");
                                Log.LogInformation("SNMPUserController.EditUser(): Original value:", originalUser);

                                // Writes the cloned original back into the slot. If this succeeds,
                                // the caller still gets the edit's own error; if it fails, the
                                // result is DeviceCommunicationError.
                                userEditOperator.EditUser(originalUser, userIndex);
                            }
                            catch (UserOperatorException exRoll)
                            {
                                Log.LogError("SNMPUserController.EditUser(): Cannot perform edit operation. UserOperatorException caught:", exRoll);
                                return OperationStatusInfo.DeviceCommunicationError;
                            }
                            
                            return exEdit.Error;

                        }
                        Log.LogInformation("SNMPUserController.EditUser(): User was edited successfully");
                    }
                    catch (UserOperatorException ex)
                    {
                        Log.LogError("SNMPUserController.EditUser(): UserOperatorException caught:", ex);
                        return ex.Error;
                    }
                }
                else
                {
                    Log.LogWarning("SNMPUserController.EditUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    return OperationStatusInfo.AuthenticationError;
                }
            }
            catch (Exception ex)
            {
                // Any other exception inside the try, including one from unlocking or from the
                // lookups, is reported as DeviceCommunicationError.
                Log.LogError("SNMPUserController.EditUser(): Exception caught: {0}", ex);
                return OperationStatusInfo.DeviceCommunicationError;
            }
            finally
            {
                _userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }

            return OperationStatusInfo.Success;
        }
        /// <summary>
        /// Reads account codes with the accounting table unlocked instead of the user table, and
        /// without the busy check the user methods use; the accounting table is locked again even
        /// if the read fails.
        /// </summary>
        public override List<AccountValue> GetAccountCodes()
        {
            Log.LogDebug("SNMPUserController.GetAccountCodes(): Started");

            List<AccountValue> codes;
            try
            {
                UnlockAccounting();
                Log.LogDebug("SNMPUserController.GetAccountCodes(): Accounting unlocked");

                UserAccountCodesOp userAccountCodesOperator = new UserAccountCodesOp(_mibDictionary);
                Log.LogDebug("SNMPUserController.GetAccountCodes(): UserAccountCodesOp created");

                InitOperator(userAccountCodesOperator, _parameters);
                Log.LogDebug("SNMPUserController.GetAccountCodes(): Operator initiated");

                codes = userAccountCodesOperator.GetAccountCodes();
                Log.LogDebug("SNMPUserController.GetAccountCodes(): Account codes getted");
            }
            finally
            {
                LockAccounting();
            }

            // A null result is passed back to the caller as it is; only a non-null list is counted
            // in the log.
            if (codes != null)
            {
                Log.LogInformation("SNMPUserController.GetAccountCodes(): Returned {0} account codes", codes.Count);
            }

            return codes;
        }
        /// <summary>
        /// Removes every user the model allows, except the built-in admin slot and the logged-in
        /// account. A failure on one slot does not stop the loop; the first one is thrown once the
        /// table is locked again.
        /// </summary>
        public override void ClearUsers()
        {
            Log.LogDebug("SNMPUserController.ClearUsers(): Started");
            Log.LogInformation("SNMPUserController.ClearUsers(): Try to remove users from device {0}", userModel.ModelName);
            IsUsersAlreadyUsing();
            UnlockSecurity();
            if (IsSecurityUnlocked())
            {
                UserRemoveOp userRemoveOperator = new UserRemoveOp(_mibDictionary, userModel);
                Log.LogInformation("SNMPUserController.ClearUsers(): UserRemoveOp operator created");

                InitOperator(userRemoveOperator, _parameters);
                Log.LogInformation("SNMPUserController.ClearUsers(): UserRemoveOp initiated");

                Log.LogDebug("SNMPUserController.ClearUsers(): UserRemoveOpGet users count");
                int userCount;

                // WC1_DG walks every slot up to MaxUsers instead of the device's user count; other
                // models use GetUsersCount.
                if(userModel.ModelType.Equals(WC1_DG))
                {
                    userCount = userModel.MaxUsers;
                }
                else
                {
                    userCount = _userListOperator.GetUsersCount();
                }

                Log.LogInformation("SNMPUserController.ClearUsers(): Users count = {0}", userCount);

                Log.LogDebug("SNMPUserController.ClearUsers(): Removing users...");
                UserControllerResult failure = null;
                // Slots are visited from the highest down to 1; for model types other than WC1_DG,
                // WC2 and WC3 nothing is removed and every slot counts as a success.
                for (int i = userCount; i >= 1; i--)
                {
                    UserControllerResult result = new UserControllerResult();
                    result.DeviceID = deviceID;
                    result.Result = true;
                    try
                    {
                        Log.LogDebug("SNMPUserController.ClearUsers(): Try to remove user by index {0}", i);

                        if (userModel.ModelType.Equals(WC1_DG))
                        {
                            // Slot MaxUsers and the logged-in account are kept on WC1_DG.
                            if (i != userModel.MaxUsers && _userListOperator.GetUserLogin(i) != currentLoginUser.UserLogin)
                            {
                                userRemoveOperator.RemoveUser(i);
                            }
                        }
                        else if (userModel.ModelType.Equals("WC2"))
                        {
                            // On WC2, the slot whose shifted number i + CurrentInnerIndex - 1
                            // equals userCount is kept; for example, with CurrentInnerIndex 1 and
                            // 10 users, slot 10 is skipped and slots 9 down to 1 are checked.
                            if ((i + (_userListOperator.CurrentInnerIndex - 1)) != userCount)
                            {
                                int recalculatedIndex = _userListOperator.RecalculateUserIndex(i);
                                Log.LogInformation("SNMPUserController.ClearUsers(): Recalculate users index = {0}, recalculated index = {1}.", i, recalculatedIndex);

                                String login = _userListOperator.GetUserLogin(recalculatedIndex);

                                // result.User is filled from the slot's login, but the result is
                                // only used further for its Reason and FormatParams when it
                                // becomes the first failure.
                                result.User = new UserValue(login, "");

                                // The logged-in account is kept by comparing logins before
                                // removal, the same check used for WC3 below.
                                if (login != currentLoginUser.UserLogin)
                                {
                                    userRemoveOperator.RemoveUser(recalculatedIndex);
                                }
                            }
                        }
                        else if (userModel.ModelType.Equals("WC3"))
                        {
                            // On WC3, the slot whose shifted number equals 1 is kept unless the
                            // model allows deleting the default admin; with CurrentInnerIndex 1
                            // that is slot 1.
                            if ((i + (_userListOperator.CurrentInnerIndex - 1)) != 1 || userModel.IsDeleteDefaultAdmin)
                            {
                                int recalculatedIndex = _userListOperator.RecalculateUserIndex(i);
                                Log.LogInformation("SNMPUserController.ClearUsers(): Recalculate users index = {0}, recalculated index = {1}.", i, recalculatedIndex);

                                String login = _userListOperator.GetUserLogin(recalculatedIndex);

                                result.User = new UserValue(login, "");

                                if (login != currentLoginUser.UserLogin)
                                {
                                    userRemoveOperator.RemoveUser(recalculatedIndex);
                                }
                            }
                        }
                    }
                    catch (UserControllerException ex)
                    {
                        result.Reason = ex.Error;
                        result.Result = false;
                        result.FormatParams = ex.FormatParams;
                    }
                    catch (Exception)
                    {
                        result.Reason = OperationStatusInfo.DeviceCommunicationError;
                        result.Result = false;
                    }

                    // Only the first failed slot is kept; later failures are not stored, and the
                    // loop moves on to the next slot.
                    if (result.Result)
                    {
                        Log.LogInformation("SNMPUserController.ClearUsers(): User successfully removed");
                    }
                    else if (failure == null)
                    {
                        failure = result;
                    }
                }

                LockSecurity();
                if (failure != null)
                {
                    // FormatParams from the first failure are carried over, so a
                    // UserControllerException failure keeps its formatting values, while a generic
                    // failure is rethrown as DeviceCommunicationError without them.
                    throw new UserControllerException(failure.Reason) { FormatParams = failure.FormatParams };
                }
            }
            else
            {
                Log.LogWarning("SNMPUserController.ClearUsers(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                throw new UserAuthenticationException(OperationStatusInfo.AuthenticationError);
            }
        }
        /// <summary>
        /// Like the four wrappers below, this logs and forwards a single call to _securityOperator.
        /// </summary>
        private void LockSecurity()
        {
            Log.LogDebug("SNMPUserController.LockSecurity(): Lock user's table");
            _securityOperator.LockSecurity();
        }
        private void UnlockSecurity()
        {
            Log.LogDebug("SNMPUserController.UnlockSecurity(): Unlock user's table");
            _securityOperator.UnLockSecurity();
        }
        /// <summary>
        /// The status is read from the security operator on each call, not cached, so the
        /// constructor and IsUsersAlreadyUsing see its current state.
        /// </summary>
        private bool IsSecurityUnlocked()
        {
            Log.LogDebug("SNMPUserController.IsSecurityUnlocked(): Check is security unlocked...");
            bool unlocked = _securityOperator.IsSecurityUnlocked();
            Log.LogInformation("SNMPUserController.IsSecurityUnlocked(): Is security unlocked = {0}", unlocked);
            return unlocked;
        }
        private void LockAccounting()
        {
            Log.LogDebug("SNMPUserController.LockAccounting(): Lock accounting table");
            _securityOperator.LockAccounting();
        }
        private void UnlockAccounting()
        {
            Log.LogDebug("SNMPUserController.UnlockAccounting(): Unlock accounting table");
            _securityOperator.UnlockAccounting();
        }
        /// <summary>
        /// Binds an operator to an SNMP target from the shared AdaptorFactory, built from the given
        /// parameters; a missing factory throws DeviceIsNotConnected. Every operator created in
        /// this class passes through here before it is used.
        /// </summary>
        private static void InitOperator(UserOperator oper, Hashtable parameters)
        {
            Log.LogDebug("SNMPUserController.InitOperator(): Initialize operator {0}", oper.GetType());

            Log.LogDebug("SNMPUserController.InitOperator(): Load adaptor factory");

            AdaptorFactory factory = AdaptorFactory.Instance;
            if (factory == null)
            {
                Log.LogError("SNMPUserController.InitOperator(): Adaptor factory is null");
                throw new UserControllerException(OperationStatusInfo.DeviceIsNotConnected);
            }

            String name = AdaptorFactory.ADAPTOR_TYPES.SNMP.ToString();
            Log.LogDebug("SNMPUserController.InitOperator(): Get target for operator from adaptor factory");

            Target target = factory.GetTarget(name, parameters);
            Log.LogDebug("SNMPUserController.InitOperator(): Set target ot operator");

            oper.Target = target;
        }
        /// <summary>
        /// Treats a table that already reads as unlocked as held by another session and throws
        /// UserListSystemIsBusy. This depends on each operation locking the table again when it
        /// finishes, which the methods above do in their finally blocks or, in ClearUsers, after
        /// the loop.
        /// </summary>
        private void IsUsersAlreadyUsing()
        {
            Log.LogDebug("SNMPUserController.IsUsersAlreadyUsing(): Check is user's table already using by other user");
            if (IsSecurityUnlocked())
            {
                Log.LogInformation("SNMPUserController.IsUsersAlreadyUsing(): User's table already used by other user");
                throw new UserControllerException(OperationStatusInfo.UserListSystemIsBusy);
            }
            else
            {

                Log.LogInformation("SNMPUserController.IsUsersAlreadyUsing(): User's table is currently unused");
            }
        }
    }
}
