/*
 * Declares the authentication contract: password and email changes, adding and clearing the login
 * token on an HttpContext, and user lookup by login, id or reset key. It also covers credential
 * checks, lockout, consecutive-login tracking, reset-password and administrator emails, and domain
 * account lookup. Several members come in overload families that differ only in how the user or
 * settings are given.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Resources;
using System.Security.Claims;

namespace OBROVIK.Service.Auth.Services.Abstract
{
  public interface IAuthService
  {
    bool ChangePassword(ChangePasswordRequest request);

    string GetEmail(string login);

    bool IsValidEmail(string emailAddress);

    bool ChangeEmail(ChangeEmailRequest request);

    /// <summary>
    /// This overload takes an explicit role. The other AddTokenToResponse overloads take a login, a
    /// User, or a User plus LoginControlSettings, and all default isTempLoginForLocalUser to false.
    /// </summary>
    void AddTokenToResponse(HttpContext context, string login, UserRoles userRole, bool isTempLoginForLocalUser = false);

    void LogOut(HttpContext context);

    string GetUserLogin(HttpContext context);

    User GetUser(string login);

    User GetUser(int id);

    User GetUserByLogin(string username);

    User GetUserByID(int userID);

    bool ValidateUser(string login, string password);

    bool CheckIfLocalCaller(HttpContext context);

    SessionInfo GetSessionInfo(HttpContext context);

    bool LockUserIfNecessary(User user);

    ResetPasswordResult SendResetPassword(string userName);

    bool IsResetPasswordLinkAvailable(string guid);

    /// <summary>
    /// This overload takes a reset-password key instead of the current request's HttpContext.
    /// </summary>
    string GetUserLogin(string resetPasswordKey);

    void ResetPassword(ResetPasswordRequest request);    

    void UpdateOnLocalLogin(User user);

    void UpdateOnLogin(int userId);

    bool CheckConseclusiveLogins(string userName);

    void TryAddConseclusiveLogin(string userName);

    /// <summary>
    /// additionalInfo defaults to an empty string, so callers may omit it. subject and body are
    /// StringKey values rather than literal text.
    /// </summary>
    ResetPasswordResult SendEmailToAdministrator(string userName, StringKey subject, StringKey body, string additionalInfo = "");

    ResetPasswordResult SendEmailOnPasswordExpiration(string userName);

    bool IsResetPasswordAfterInitialLogin();

    bool CheckPasswordForInitialLoginReset(string guid, string password);

    void AddTokenToResponse(HttpContext context, string login, bool isTempLoginForLocalUser = false);

    void AddTokenToResponse(HttpContext context, User user, bool isTempLoginForLocalUser = false);

    void AddTokenToResponse(HttpContext context, User user, Utility.DomainModel.SystemConfiguration.LoginControlSettings settings, bool isTempLoginForLocalUser = false);
    
    PasswordChangeReason ChangePasswordRequiredBy(User user);

    bool IsFirstLogin();

    DomainUserInfo GetDomainUserInfo(string domainName, string userName, string password);

    int GetDomainUserId(string sid);

    bool IsManualLoginRequired(string username);

    void SetManualLoginRequired(string username, bool required);
  }
}
