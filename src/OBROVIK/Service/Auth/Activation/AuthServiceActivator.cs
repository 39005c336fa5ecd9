/*
 * Plugs the authentication feature into the service lifecycle. InitializeInternal adds the auth,
 * security, user-data and user services to the DI collection. ActivateInternal registers the
 * service under a name and an enum value. ShutdownInternal does nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.Service.Auth.Services;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.Auth.Activation
{
  public class AuthServiceActivator : ServiceActivator
  {
    public override Feature ServiceFeature => Feature.AuthService;

    protected override void InitializeInternal(IServiceCollection services)
    {
      // All are singletons, so one instance serves every request and any state they keep is
      // shared across users.
      services.AddSingleton<IAuthService, AuthService>();
      services.AddSingleton<ISystemSecurityService, SystemSecurityService>();
      services.AddSingleton<IUsersDataAccess, UsersDataAccess>();
      services.AddSingleton<IAdUserService, AdUserService>();
      services.AddSingleton<IUserService, UserService>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
      // Activation needs no resolved instances from dependencyContainer; it only passes the name
      // string and the enum value to RegisterService.
      RegisterService("authentication-service", ServiceName.AuthenticationService);
    }

    protected override void ShutdownInternal()
    {
      // nothing special here
    }
  }
}
