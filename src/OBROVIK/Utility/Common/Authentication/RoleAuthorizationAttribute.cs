using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System.Linq;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Lets an action run only for a signed-in user whose role is one of the given roles; others get
    /// 401 when not signed in and 403 otherwise.
    /// </summary>
    public class RoleAuthorizationAttribute : ActionFilterAttribute
    {
        private readonly UserRoles[] _roles;

        public RoleAuthorizationAttribute(params UserRoles[] roles)
        {
            _roles = roles;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var user = context.HttpContext.User;
            if (!RequestUserService.IsAuthenticated(user))
            {
                context.Result = new UnauthorizedResult();
            }
            else if (!_roles.Contains(RequestUserService.GetUserRole(user)))
            {
                context.Result = new StatusCodeResult(403);
            }
        }
    }
}
