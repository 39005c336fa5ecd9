/*
 * Builds an MVC route prefix from a service descriptor type. The constructor chain hands the type
 * to GetTemplate before the base RouteAttribute exists, and GetTemplate creates an instance of the
 * type to read its UriName.
 */
using System;
using Microsoft.AspNetCore.Mvc;

namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    public class ApplicationRouteAttribute : RouteAttribute
    {
        private readonly Type obrovikServiceNameType;

        public ApplicationRouteAttribute(Type obrovikServiceNameType, string template) : base(
            GetTemplate(obrovikServiceNameType, template))
        {
            this.obrovikServiceNameType = obrovikServiceNameType;
        }

        public ApplicationRouteAttribute(Type obrovikServiceNameType) : this(obrovikServiceNameType, string.Empty)
        {
            
        }

        /// <summary>
        /// The type needs a public parameterless constructor, and an instance that is not an
        /// ApplicationServiceDescriptor fails the as-cast and throws. Example: UriName reports with
        /// template jobs gives reports/jobs, while the one-argument constructor gives reports/.
        /// </summary>
        private static string GetTemplate(Type obrovikServiceType, string tempalte)
        {
            if (obrovikServiceType == null)
            {
                throw new ArgumentNullException("obrovikServiceType cannot be null");
            }

            var obrovikService = Activator.CreateInstance(obrovikServiceType) as ServiceRegistry.ApplicationServiceDescriptor;


            if (obrovikService == null)
            {
                throw new ArgumentNullException();
            }

            return $"{obrovikService.UriName}/{tempalte}";
        }
    }
}
